using System;

namespace EvriRa {

/// <summary>
/// A Times domain whose factors are spans: an N-d box of integer tuples.
/// </summary>
public class SpanNd<TR> : TimesDomain<TR>, ISpanNd {

    /// <summary>
    /// Internal, so instances are created only inside this assembly. Every factor in funcs must
    /// implement ISpanNd, or starts and sizes throw InvalidCastException.
    /// </summary>
    internal SpanNd(bool fast, IPureFunction[] funcs)
        : base(fast, funcs) {
    }

    /// <summary>
    /// Per-factor starts joined by ArrOps.con in factor order, so the result lines up with sizes.
    /// </summary>
    public int[] starts {
        get { return EvriRa.Common.ArrOps.con(Array.ConvertAll(ffuncs, f => ((ISpanNd) f).starts)); }
    }

    public int[] sizes {
        get { return EvriRa.Common.ArrOps.con(Array.ConvertAll(ffuncs, f => ((ISpanNd) f).sizes)); }
    }

    public override FuncFlags funcFlags {
        get { return FuncFlags.IsTimes | FuncFlags.IsSpanNd | FuncFlags.IsSpanNdOnly; }
    }
}

}

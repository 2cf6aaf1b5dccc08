/*
 * Provides base classes for pure functions from an argument type TA to a result type TR, whose
 * domain is itself a pure function kept in `ddomain`. The default members derive cardinality,
 * values and projections from that domain, and the non-generic interface members cast their
 * arguments and forward to the typed ones. `TimesDomain` forms a Cartesian product of factor
 * domains and maps each flat index in 0..card-1 to a tuple holding one value per factor.
 * `SpanSpan1D` maps a contiguous integer interval onto another of the same length by a fixed
 * offset. Subclasses that pass null to the base constructor must assign `ddomain` before `card`,
 * `isFinite` or `vdom` are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvriRa {
public abstract class PureFunction<TR, TA> : IPureFunction<TR, TA> {

    /// <summary>
    /// The typed `dom` casts this to `IPureFunction&lt;TA,int&gt;` and returns null when it is
    /// unset. The non-generic `dom` throws `InvalidOperationException` instead.
    /// </summary>
    protected IPureFunction ddomain;
    BaseFuncAttribCollection aattribs;
    
    protected PureFunction(IPureFunction ddomain) {
        this.ddomain = ddomain;
        this.aattribs = new SimpleFuncAttribCollection(this);
    }
    
    #region IPureFunction<TR, TA> Members
    
    public virtual BaseFuncAttribCollection attribs {
        get { return this.aattribs; }
    }
    
    public virtual IPureFunction<TA, int> dom {
        get { return (IPureFunction<TA, int>) ddomain; } 
    }
    
    /// <summary>
    /// This explicit implementation does the cast itself rather than calling the virtual `dom`. A
    /// subclass override of `dom` is therefore not seen by callers that use the
    /// `IPureFunction&lt;TR,TA&gt;` interface.
    /// </summary>
    IPureFunction<TA, int> IPureFunction<TR, TA>.dom {
        get { return (IPureFunction<TA, int>) ddomain; } 
    }

    public virtual IPureFunction<TA, TA> did {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual IPureFunction<TR, TR> rid {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual IPureFunction<TA> domv {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    /// <summary>
    /// Evaluation is lazy: each enumeration walks `dom.values` in domain order and calls `eval`
    /// afresh for every element.
    /// </summary>
    public virtual IEnumerable<TR> values {
        get {
            foreach (TA args in dom.values) {
                yield return eval(args);
            }
        }
    }

    public virtual TR first {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual TR last {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual bool isin(TR a) {
        throw new Exception("The method or operation is not implemented.");
    }
    
    public virtual FuncFlags funcFlags {
        get { return FuncFlags.None; }
    }

    /// <summary>
    /// `card` and `lcard` forward to the domain, because a function has exactly one value per
    /// domain element.
    /// </summary>
    public virtual int card {
        get { return dom.card; }
    }
    
    public virtual long lcard {
        get { return dom.lcard; }
    }

    /// <summary>
    /// Gives the size of the domain projected onto the single dimension i.
    /// </summary>
    public virtual int vcard(int i) {
        return vdom(i).card;
    }
    
    /// <summary>
    /// The `params` overload also accepts several dimensions. The projected domain comes from the
    /// domain's own `project`.
    /// </summary>
    public virtual IPureFunction vdom(params int[] dims) {
        return dom.project(dims);
    }

    public virtual IPureFunction vdom(int dim) {
        return dom.project(new int[] { dim });
    }

    #endregion

    #region IPureFunction Members

    IPureFunction IPureFunction.dom {
        get {
            if (ddomain != null) return ddomain;
            throw new InvalidOperationException();
        }
    }

    IPureFunction IPureFunction.range {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    IPureFunction IPureFunction.did {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    IPureFunction IPureFunction.rid {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual int rnk {
        get { return rank; }
    }
    
    /// <summary>
    /// Computed per closed generic type from TA alone, so every instance with the same TA reports
    /// the same `rnk` unless `rnk` is overridden.
    /// </summary>
    public static int rank { get { return TypeOps.rank(typeof(TA)); } }

    System.Collections.IEnumerable IPureFunction.values {
        get { return values; }
    }

    public virtual bool isin(object a) {
        return isin((TR)a);
    }

    /// <summary>
    /// Reads `ddomain` directly, so this requires `ddomain` to be non-null.
    /// </summary>
    public virtual bool isFinite {
        get { return ddomain.isFinite; }
    }

    object IPureFunction.first {
        get { return first; }
    }

    object IPureFunction.last {
        get { return last; }
    }

    IPureFunction IPureFunction.domv {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    object IPureFunction.clamp(object val) {
        return clamp((TR) val);
    }


    public virtual IPureFunction<int, int> cardv {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    IPureFunction IPureFunction.trueInvert {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    public virtual Type returnType {
        get { return typeof(TR); }
    }

    public virtual Type argType {
        get { return typeof(TA); }
    }

    public virtual Type paramType(int i) {
        return TypeOps.elemType(typeof(TA), i);
    }

    public virtual bool isPure {
        get { return true; }
    }

    /// <summary>
    /// Packs the loose arguments into a single TA tuple with `PureFunc.createTuple` and calls the
    /// typed `eval`. The `IFunction&lt;TR&gt;.eval` below casts this boxed result back to TR.
    /// </summary>
    public virtual object eval(object[] args) {
        return eval((TA) PureFunc.createTuple(args, typeof(TA)));
    }

    #endregion

    #region IFunction<TR> Members

    TR IFunction<TR>.eval(object[] args) {
        return (TR) eval(args);
    }

    #endregion

    #region IFunction<TR,TA> Members

    public virtual IPureFunction<TA, TR> trueInvert {
        get { throw new Exception("The method or operation is not implemented."); }
    }
    public abstract IPureFunction<TR, int> range { get; }
    public abstract TR clamp(TR val);
    public abstract IPureFunction project(params int[] dims);
    public virtual IPureFunction pseudoInvert {
        get { throw new Exception("The method or operation is not implemented."); }
    }
    public abstract TR eval(TA args);
    public override string ToString() {
        return base.ToString();
    }

    private string nname;

    public string name {
        get { return nname; }
        set { nname = value; }
    }
    
    #endregion
}

/// <summary>
/// Domain functions take an integer index as their argument, so their own domain is a set of ints.
/// </summary>
public abstract class DomainFunction<TR> : PureFunction<TR, int> {
    protected DomainFunction(IPureFunction domain) : base(domain) {
    }
}


/// <summary>
/// Represents a Cartesian product of a number of pure-functional domains.
/// </summary>
public class TimesDomain<TR> : DomainFunction<TR> {
    /// <summary>
    /// Holds the factor domains in tuple-component order: component i of every element comes from
    /// `ffuncs[i]`.
    /// </summary>
    protected IPureFunction[] ffuncs;

    /// <summary>
    /// Set to the product of the factor sizes by `initSizesDomain`. It stays -1 when a factor is
    /// infinite and sizes are never computed.
    /// </summary>
    long ccard = -1;
    /// <summary>
    /// Cached XOR of the factor hashes. 0 marks it as not yet computed.
    /// </summary>
    int hhc;
    /// <summary>
    /// Derived from `ssizes` by `ArrOps.cumSizes`. `eval` passes it to `ArrOps.indices` to split a
    /// flat index into one index per factor.
    /// </summary>
    int[] cumInds;
    int[] ssizes;
    /// <summary>
    /// The rank of TR, i.e. the number of tuple components. `Equals`, `eval`, `isin` and `clamp`
    /// loop over this many factors.
    /// </summary>
    static int retrank = TypeOps.rank(typeof(TR));

    /// <summary>
    /// With `fast` set, `funcs` is used as given and sizes are computed directly. Otherwise, a
    /// factor that is total, times or nil and returns rank above 1 is replaced by the factors from
    /// `PureFunc.returnFactorize`, and other factors are kept. Base gets null because the index
    /// domain is known only after the sizes are.
    /// </summary>
    protected TimesDomain(bool fast, IPureFunction[] funcs)
        : base(null) {

        if (fast)
            ffuncs = funcs;
        else {
            List<IPureFunction> funcs_ = new List<IPureFunction>();
            foreach (IPureFunction f_ in funcs)
                if (PureFunc.isTotal(f_) || PureFunc.isTimes(f_) || PureFunc.isNil(f_))
                    if (PureFunc.returnRank(f_) == 1) funcs_.Add(f_);
                    else
                        funcs_.AddRange(PureFunc.returnFactorize(f_));
                else funcs_.Add(f_);
            ffuncs = funcs_.ToArray();

            // If any factor is infinite, the index domain becomes the total integer domain and the
            // sizes are left unset. `card`, `first`, `last`, `values` and `eval` then go through
            // their `isFinite` check.
            if (!Array.TrueForAll(ffuncs, f => f.isFinite)) {
                ddomain = PureFunc.intTotalDomain;
                return;
            }
        }

        initSizesDomain();
    }

    /// <summary>
    /// Records each factor's cardinality, multiplies them in a long, and makes the index domain the
    /// span 0..ccard-1. For factor sizes {3, 4}, for example, ccard is 12 and the domain is the
    /// span 0..11.
    /// </summary>
    private void initSizesDomain() {
        int tarank = ffuncs.Length;
        ssizes = new int[tarank];
        for (int i = 0; i < tarank; i++) {
            if (!ffuncs[i].isFinite) {
                ddomain = PureFunc.intTotalDomain;
                return;
            }
            ssizes[i] = ffuncs[i].card;
        }

        this.cumInds = EvriRa.Common.ArrOps.cumSizes(ssizes);

        long cs = 1;
        for (int i = 0; i < tarank; i++) cs *= ssizes[i];

        this.ccard = cs;

        ddomain = Span1D.create(0, (int) ccard - 1);
    }

    /// <summary>
    /// Guarded by `isFinite`, which the base reads from the index domain set in the constructor.
    /// </summary>
    public override int card {
        get {
            if (!isFinite) throw new InfiniteDomainException();
            else return (int) ccard;
        }
    }

    public override long lcard {
        get { 
            if (!isFinite) throw new InfiniteDomainException();
            else return this.ccard;
        }
    }

    /// <summary>
    /// The first element is the tuple at flat index 0, and `last` is the tuple at index card-1.
    /// </summary>
    public override TR first {
        get { 
            if (!isFinite) throw new InfiniteDomainException();
            return eval(0);
        }
    }

    public override TR last {
        get { 
            if (!isFinite) throw new InfiniteDomainException();
            return eval(card - 1);
        }
    }

    public override IPureFunction pseudoInvert {
        get { throw new NotImplementedException(); }
    }

    /// <summary>
    /// A domain function's set of values is itself, so its range is this object.
    /// </summary>
    public override IPureFunction<TR, int> range {
        get { return this; }
    }

    public override IPureFunction<TR, TR> rid {
        get { throw new NotImplementedException(); }
    }

    #region DiscreteFunction<TR> Members

    public override IPureFunction<int, TR> trueInvert {
        get { throw new NotImplementedException(); }
    }
    
    /// <summary>
    /// Walks the flat indices 0..card-1 through `eval`, instead of the base path through
    /// `dom.values`.
    /// </summary>
    public override IEnumerable<TR> values {
        get {
            if (!isFinite) throw new InfiniteDomainException();
            for (int i=0; i<card; i++)
                yield return eval(i);
        }
    }
    #endregion

    #region IFunction<TR,int> Members

    #endregion

    /// <summary>
    /// Two products are compared factor by factor with each factor's `Equals`, over the first
    /// `retrank` factors.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj is TimesDomain<TR>) {
            TimesDomain<TR> td = (TimesDomain<TR>)obj;
            for (int i = 0; i < retrank; i++)
                if (!ffuncs[i].Equals(td.ffuncs[i]))
                    return false;
            return true;
        }
        return false;
    }

    public override int GetHashCode() {
        if (hhc == 0)
            for (int i = 0; i < ffuncs.Length; i++)
                hhc ^= ffuncs[i].GetHashCode();
        return hhc;
    }

    public override string ToString() {
        return "[" + String.Join(", ",
            Array.ConvertAll(ffuncs, ipf => ipf.ToString())) + "]";
    }

    /// <summary>
    /// Rejects indexes outside 0..card-1 and splits the index through `cumInds`. It then evaluates
    /// each factor at its own index and packs the component values into a TR tuple.
    /// </summary>
    public override TR eval(int args) {
        if (!isFinite) throw new InfiniteDomainException();
        if (args < 0 || args >= card) throw new ArgumentOutOfDomainException();
        int[] inds = EvriRa.Common.ArrOps.indices(args, cumInds);
        object[] o = new object[retrank];
        for (int i = 0; i < retrank; i++)
            o[i] = ffuncs[i].eval(new object[] { inds[i] });
        return (TR) PureFunc.createTuple(o, typeof(TR));
    }

    /// <summary>
    /// A tuple belongs to the product exactly when each of its components lies in the matching
    /// factor, and it stops at the first miss.
    /// </summary>
    public override bool isin(TR a) {
        object[] elems = Tuple.getElems(a);
        for (int i = 0; i < retrank; i++)
            if (!ffuncs[i].isin(elems[i])) return false;
        return true;
    }

    /// <summary>
    /// A single dimension returns that factor itself rather than a one-factor product. Several
    /// dimensions gather the chosen factors, in the given order, into a new product.
    /// </summary>
    public override IPureFunction project(params int[] dims) {
        if (dims.Length == 1) return ffuncs[dims[0]];
        IPureFunction[] dimfs = EvriRa.Common.ArrOps.index<IPureFunction>(ffuncs, dims);
        return PureFunc.createTimesDomain(dimfs);
    }

    #region Factory methods

    /// <summary>
    /// Picks the simplest form for the product. A single factor is returned as is. Any nil factor
    /// makes the whole product empty, and this check comes before the all-total check. All total
    /// factors give the total TR domain, and all `SpanNd` factors give a `SpanNd`. Anything else
    /// becomes a flattening `TimesDomain`.
    /// </summary>
    public static IPureFunction create(params IPureFunction[] fs) {
        int tarank = fs.Length;
        if (tarank == 1) return fs[0];
        for (int i = 0; i < tarank; i++)
            if (PureFunc.isNil(fs[i])) return PureFunc.createNilDomain(typeof(TR));
        if (Array.TrueForAll(fs, PureFunc.isTotal))
            return PureFunc.createTotalDomain<TR>();
        if (Array.TrueForAll(fs, pf => (pf.funcFlags & FuncFlags.IsSpanNd) != 0))
            return new SpanNd<TR>(false, fs);
        return new TimesDomain<TR>(false, fs);
    }

    /// <summary>
    /// Clamps componentwise: each tuple component is clamped into its own factor, and the results
    /// are packed back into a TR tuple.
    /// </summary>
    public override TR clamp(TR val) {
        object[] o = Tuple.getElems(val);
        object[] o2 = new object[retrank];
        for (int i = 0; i < retrank; i++)
            o2[i] = ffuncs[i].clamp(o[i]);
        return (TR) PureFunc.createTuple(o2, typeof(TR));
    }

    #endregion

    #region Set operations

    /// <summary>
    /// Union, `conv` and intersection of two products work factor by factor through the `SetOps`
    /// array versions, and the new factors are handed to `PureFunc.createTimesDomain`.
    /// </summary>
    [SetOpAttribute(0, true)]
    public static IPureFunction union(TimesDomain<TR> a, TimesDomain<TR> b) {
        IPureFunction[] fs = SetOps.union(a.ffuncs, b.ffuncs);
        return PureFunc.createTimesDomain(fs);
    }

    [SetOpAttribute(0, true)]
    public static IPureFunction conv(TimesDomain<TR> a, TimesDomain<TR> b) {
        IPureFunction[] fs = SetOps.conv(a.ffuncs, b.ffuncs);
        return PureFunc.createTimesDomain(fs);
    }

    [SetOpAttribute(0, true)]
    public static IPureFunction inters(TimesDomain<TR> a, TimesDomain<TR> b) {
        IPureFunction[] fs = SetOps.inters(a.ffuncs, b.ffuncs);
        return PureFunc.createTimesDomain(fs);
    }

    /// <summary>
    /// Tests whether b is a subset of product a. A nil b is always included and a total b never is.
    /// Another product is compared factor by factor, and any other kind of b throws
    /// `NotSupportedException`.
    /// </summary>
    [SetOpAttribute(0, false)]
    public static bool includes(TimesDomain<TR> a, IPureFunction b) {
        if (PureFunc.isNil(b)) return true;
        if (PureFunc.isTotal(b)) return false;
        if (b is TimesDomain<TR>) {
            TimesDomain<TR> other = (TimesDomain<TR>) b;
            return SetOps.includes(a.ffuncs, other.ffuncs);
        }
        throw new NotSupportedException();
    }

    public override FuncFlags funcFlags {
        get { return FuncFlags.IsTimes; }
    }

    [SetOpAttribute(0, true)]
    public static bool equiv(TimesDomain<TR> a, TimesDomain<TR> b) {
        return SetOps.equiv(a.ffuncs, b.ffuncs);
    }

    #endregion
}

public class SpanSpan1D : DomainFunction<int> {
    /// <summary>
    /// The source interval sstart..send maps onto the target interval tstart..tend by adding tstart
    /// - sstart.
    /// </summary>
    protected int sstart, send, tstart, tend;

    public override IPureFunction<int, int> trueInvert {
        // Swaps the source and target intervals, giving the map back from target to source.
        get { return create(tstart, tend, sstart, send); }
    }

    /// <summary>
    /// A zero-based source makes `create` return a plain `Span1D` over the target interval.
    /// </summary>
    public override IPureFunction<int, int> range {
        get { return create(0, tend - tstart, tstart, tend); }
    }

    /// <summary>
    /// Clamps into the target interval, e.g. with target 5..9, `clamp(12)` gives 9 and `clamp(2)`
    /// gives 5.
    /// </summary>
    public override int clamp(int val) {
        return Math.op_Max(Math.op_Min(val, tend), tstart);
    }

    /// <summary>
    /// The map has rank 1: an empty dims list gives the total int domain, dim 0 gives this object,
    /// and anything else throws `RankException`.
    /// </summary>
    public override IPureFunction project(params int[] dims) {
        if (dims.Length == 0)
            return PureFunc.createTotalDomain<int>();
        if (dims.Length == 1 && dims[0] == 0)
            return this;
        throw new RankException();
    }

    public override IPureFunction pseudoInvert {
        get { throw new Exception("The method or operation is not implemented."); }
    }

    /// <summary>
    /// Protected, so instances come through `create`. The domain is a zero-based copy of the source
    /// length, 0..send-sstart, unless both intervals already start at 0, in which case this object
    /// is its own domain.
    /// </summary>
    protected SpanSpan1D(int sstart, int send, int tstart, int tend)
        : base(null) {
        this.sstart = sstart; this.send = send;
        this.tstart = tstart; this.tend = tend;

        if (sstart == 0 && tstart == 0)
            ddomain = this;
        else
            ddomain = create(0, send - sstart, 0, send - sstart);
    }

    /// <summary>
    /// Counts the target interval, e.g. target 100..104 gives 5.
    /// </summary>
    public override int card {
        get { return tend - tstart + 1; }
    }

    public override long lcard {
        get { return card; }
    }

    public override IPureFunction<int, int> did {
        get { return create(sstart, send, sstart, send); }
    }

    /// <summary>
    /// For source 10..14 and target 100..104, `eval(12)` gives 12 - 10 + 100 = 102, and `eval(15)`
    /// throws `ArgumentOutOfDomainException`.
    /// </summary>
    public override int eval(int args) {
        if (args < sstart || args > send) throw new ArgumentOutOfDomainException();
        return args - sstart + tstart;
    }

    public override int first {
        get { return tstart; }
    }

    public override bool isFinite {
        get { return true; }
    }

    public override bool isin(int a) {
        return tstart <= a && a <= tend;
    }

    public override int last {
        get { return tend; }
    }

    public override IPureFunction<int, int> rid {
        get { return create(tstart, tend, tstart, tend); }
    }

    public override IEnumerable<int> values {
        get {
            for (int i = tstart; i <= tend; i++)
                yield return i;
        }
    }

    public override int vcard(int i) {
        return card;
    }

    /// <summary>
    /// An empty source (send &lt; sstart) gives the integer nil domain. A source starting at 0
    /// gives `Span1D(tstart, tend)`. Only the remaining cases build a `SpanSpan1D`.
    /// </summary>
    public static IPureFunction<int, int> create(int sstart, int send, int tstart, int tend) {
        if (send < sstart) return PureFunc.intNilDomain;
        if (sstart == 0) return new Span1D(tstart, tend);
        return new SpanSpan1D(sstart, send, tstart, tend);
    }

    public override bool Equals(object obj) {
        // The type must match exactly, so a subclass instance never equals a `SpanSpan1D`.
        if (obj == null || obj.GetType() != typeof(SpanSpan1D)) return false;
        SpanSpan1D x = (SpanSpan1D)obj;
        return sstart == x.sstart && send == x.send && tstart == x.tstart && tend == x.tend;
    }

    public override int GetHashCode() {
        return sstart ^ send ^ tstart ^ tend;
    }

    public override string ToString() {
        // For example, source 10..14 and target 100..104 print as "10..14=>100..104".
        return string.Format("{0}..{1}=>{2}..{3}", sstart, send, tstart, tend);
    }

}
    
}

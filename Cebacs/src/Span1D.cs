/*
 * Models an integer span from start to end with an inclusive end, since create(n) passes 0 and n -
 * 1, on top of SpanSpan1D, whose constructor receives 0, end - start, start and end. SetOp-tagged
 * static methods compute covering spans, intersections, inclusion and equivalence from the two
 * bounds alone. Equality, hashing and the "start..end" text use only the bounds, and starts and
 * sizes present it as a one-dimensional ISpanNd.
 */
using System;

namespace EvriRa {
    
    public class Span1D : SpanSpan1D, ISpanNd {
        internal Span1D(int start, int end) : 
                base(0, end - start, start, end) {
        }
        
        public int start =>
            (tstart);
        
        public int end =>
            (tend);
        
        /// <summary>
        /// Returns whatever SpanSpan1D.create builds for the same four values, typed as
        /// IPureFunction&lt;int, int&gt;, rather than calling the internal Span1D constructor.
        /// </summary>
        public static IPureFunction<int, int> create(int start, int end) =>
            (SpanSpan1D.create(0, end - start, start, end));
        
        public static IPureFunction<int, int> create(int n) =>
            (create(0, n - 1));
        
        public override bool Equals(object obj) {
            if (obj == null || obj.GetType() != typeof(Span1D)) {
                return false;
            }
            else {
                Span1D that = (Span1D) obj;
                return (that.tstart == tstart) && (that.tend == tend);
            }
        }
        
        public override int GetHashCode() =>
            (tstart.GetHashCode() ^ tend.GetHashCode());
        
        public override string ToString() =>
            (tstart + ".." + tend);
        
        /// <summary>
        /// union and conv compute the same result, the smallest span covering both: 2..4 and 7..9
        /// give 2..9, which includes the gap 5..6.
        /// </summary>
        [SetOp(0, true)]
        public static IPureFunction union(Span1D a, Span1D b) =>
            (create(Math.Min(a.start, b.start), Math.Max(a.end, b.end)));
        
        [SetOp(0, true)]
        public static IPureFunction conv(Span1D a, Span1D b) =>
            (create(Math.Min(a.start, b.start), Math.Max(a.end, b.end)));
        
        /// <summary>
        /// Disjoint inputs produce a start above the end: 2..4 and 7..9 lead to create(7, 4).
        /// </summary>
        [SetOp(0, true)]
        public static IPureFunction inters(Span1D a, Span1D b) =>
            (create(Math.Max(a.start, b.start), Math.Min(a.end, b.end)));
        
        /// <summary>
        /// A nil argument counts as included; an argument that is not a Span1D counts as not
        /// included.
        /// </summary>
        [SetOp(5, false)]
        public static bool includes(Span1D a, IPureFunction b) {
            if (PureFunc.isNil(b)) {
                return true;
            }
            Span1D s;
            if ((s = b as Span1D) == null) {
                return false;
            }
            else {
                return (a.start <= s.start) && (a.end >= s.end);
            }
        }
        
        [SetOp(0, true)]
        public static bool equiv(Span1D a, Span1D b) =>
            ((a.start == b.start) && (a.end == b.end));
        
        [SetOp(5, true)]
        public static bool equiv(Span1D a, IPureFunction b) {
            Span1D that;
            if ((that = b as Span1D) == null) {
                return false;
            }
            else {
                return equiv(a, that);
            }
        }
        
        public override FuncFlags funcFlags =>
            (FuncFlags.IsSpanNd | FuncFlags.IsSpan1d);
        
        public int[] starts =>
            (new int[] {start});
        
        public int[] sizes =>
            (new int[] {card});
    }
}

/*
 * Checks the set operations on domains (union, intersection, convex hull, inclusion, equivalence
 * and product), first on spans and then on multi-dimensional span products. Nil and total domains
 * serve as edge operands. It also covers helpers that move, replace and extend components of a
 * product domain.
 */
using Xunit;

namespace EvriRa.Tests
{
    public class SetOpsTests
    {
        static readonly IPureFunction nil = PureFunc.intNilDomain;
        static readonly IPureFunction total = PureFunc.intTotalDomain;

        [Fact]
        public void SetOperationsOnSpans()
        {
            IPureFunction a = Span1D.create(0, 4);
            IPureFunction b = Span1D.create(3, 8);

            // 0..4 and 3..8 overlap, so union and hull both give 0..8 and the intersection is
            // 3..4.
            Assert.Equal(Span1D.create(0, 8), SetOps.union(a, b));
            Assert.Equal(Span1D.create(3, 4), SetOps.inters(a, b));
            Assert.Equal(Span1D.create(0, 8), SetOps.conv(a, b));
            Assert.True(SetOps.includes(b, Span1D.create(5, 6)));
            Assert.False(SetOps.includes(a, b));
            Assert.True(SetOps.equiv(a, Span1D.create(0, 4)));
            Assert.False(SetOps.equiv(a, b));
            Assert.Equal(PureFunc.spannd(5, 6), SetOps.times(Span1D.create(5), Span1D.create(6)));
        }

        [Fact]
        public void DisjointSpansIntersectInNil()
        {
            Assert.True(PureFunc.isNil(SetOps.inters(Span1D.create(0, 1), Span1D.create(3, 8))));
        }

        [Fact]
        public void NilAndTotalArgumentsAreTurnedAround()
        {
            IPureFunction span = Span1D.create(2, 5);

            Assert.Equal(span, SetOps.union(span, nil));
            Assert.Equal(span, SetOps.union(nil, span));
            // Intersecting with nil and uniting with total return that same nil or total instance.
            // Uniting with nil and intersecting with total give back the span.
            Assert.Same(nil, SetOps.inters(span, nil));
            Assert.Equal(span, SetOps.conv(span, nil));
            Assert.Same(total, SetOps.union(span, total));
            Assert.Equal(span, SetOps.inters(total, span));
            Assert.Equal(span, SetOps.inters(span, total));
            Assert.Same(total, SetOps.conv(span, total));
            Assert.False(SetOps.equiv(span, total));
            Assert.True(SetOps.equiv(nil, PureFunc.intNilDomain));
        }

        [Fact]
        public void InclusionOfNilAndTotal()
        {
            IPureFunction span = Span1D.create(2, 5);

            Assert.True(SetOps.includes(total, nil));
            Assert.False(SetOps.includes(nil, total));
            Assert.True(SetOps.includes(nil, nil));
            Assert.True(SetOps.includes(span, nil));
            Assert.False(SetOps.includes(span, total));
            Assert.True(SetOps.includes(total, span));
        }

        [Fact]
        public void SetOperationsOnTimesDomains()
        {
            IPureFunction a = PureFunc.spannd(3, 4);
            IPureFunction b = PureFunc.createSpanNdDomain(new[] { 2, 2 }, new[] { 3, 3 });

            // Works per component: a is 0..2 by 0..3 and b is 2..4 by 2..4. The union is the
            // bounding box 0..4 by 0..4, and the intersection is 2..2 by 2..3.
            Assert.Equal("[0..4, 0..4]", SetOps.union(a, b).ToString());
            Assert.Equal("[2..2, 2..3]", SetOps.inters(a, b).ToString());
            Assert.Equal("[0..4, 0..4]", SetOps.conv(a, b).ToString());
            Assert.True(SetOps.includes(a, PureFunc.spannd(2, 2)));
            Assert.False(SetOps.includes(a, b));
            Assert.True(SetOps.equiv(a, PureFunc.spannd(3, 4)));
            Assert.True(PureFunc.isSpanNd(SetOps.inters(a, b)));
        }

        [Fact]
        public void TimesDomainsWithADisjointFactorIntersectInNil()
        {
            IPureFunction far = PureFunc.createSpanNdDomain(new[] { 0, 10 }, new[] { 3, 3 });

            // The second components 0..3 and 10..12 do not meet, so the whole intersection is nil.
            Assert.True(PureFunc.isNil(SetOps.inters(PureFunc.spannd(3, 4), far)));
        }

        [Fact]
        public void TimesDomainInclusionOfNilAndTotal()
        {
            IPureFunction grid = PureFunc.spannd(3, 4);

            Assert.True(SetOps.includes(grid, PureFunc.createNilDomain(typeof(Tuple02<int, int>))));
            Assert.False(SetOps.includes(grid, PureFunc.createTotalDomain(typeof(Tuple02<int, int>))));
        }

        [Fact]
        public void ComponentsAreProjectedReplacedAndExtended()
        {
            IPureFunction grid = PureFunc.spannd(3, 4);

            // overProject places each grid component at the listed position of a three-component
            // tuple and fills the rest with total: 0..2 goes to position 2 and 0..3 to position 0.
            Assert.Equal("[0..3, total, 0..2]", PureFunc.overProject(grid, typeof(Tuple03<int, int, int>), 2, 0).ToString());
            // When two components land on the same position they are intersected: 0..2 and 1..5
            // both go to position 0 and give 1..2.
            Assert.Equal("[1..2, total]", PureFunc.overProject(SetOps.times(Span1D.create(0, 2), Span1D.create(1, 5)), typeof(Tuple02<int, int>), 0, 0).ToString());
            // replaceAtIndex swaps component 1 for 0..6. extendAtIndex widens component 0 from
            // 0..2 to reach 5..6, giving 0..6.
            Assert.Equal("[0..2, 0..6]", PureFunc.replaceAtIndex(grid, 1, Span1D.create(7)).ToString());
            Assert.Equal("[0..6, 0..3]", PureFunc.extendAtIndex(grid, 0, Span1D.create(5, 6)).ToString());
        }
    }
}

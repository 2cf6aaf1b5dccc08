/*
 * Exercises the domain objects: one-dimensional spans, shifted spans, multi-dimensional span and
 * times domains, total and nil domains, bound variables and the clamping helpers. A domain here is
 * a pure function from position to element. Each test therefore checks both its set view (card,
 * values, isin, first, last) and its function view (eval, trueInvert, project). Tests also fix how
 * domains combine: nested times factors flatten, a total or nil factor collapses the whole
 * product, and an infinite factor makes card and enumeration throw.
 */
using System;
using System.Linq;
using Xunit;

namespace EvriRa.Tests
{
    public class DomainTests
    {
        /// <summary>
        /// Pulls the int components out of a tuple object so tuple results can be compared as plain
        /// arrays.
        /// </summary>
        static int[] elems(object tuple)
        {
            return Tuple.getElems<int>(tuple);
        }

        [Fact]
        public void SpanDomain()
        {
            IPureFunction<int, int> span = Span1D.create(2, 5);

            Assert.Equal(4, span.card);
            Assert.Equal(2, span.first);
            Assert.Equal(5, span.last);
            Assert.Equal(new[] { 2, 3, 4, 5 }, span.values);
            // eval maps a position to an element counted from first, so position 1 of 2..5 is 3.
            Assert.Equal(3, span.eval(1));
            Assert.True(span.isin(5));
            Assert.False(span.isin(6));
            // clamp pins an outside value to the nearer end and leaves inside values alone.
            Assert.Equal(5, span.clamp(9));
            Assert.Equal(2, span.clamp(-1));
            Assert.Equal(span, span.range);
            Assert.Equal(span, span.project(0));
            Assert.Equal("2..5=>0..3", span.trueInvert.ToString());
            // The one-argument form is zero-based with that many elements, so create(4) equals
            // 0..3.
            Assert.Equal(Span1D.create(4), Span1D.create(0, 3));
            Assert.Equal("2..5", span.ToString());
            // An end below the start yields the nil domain rather than an error.
            Assert.True(PureFunc.isNil(Span1D.create(3, 2)));
        }

        [Fact]
        public void ShiftedSpanMapsItsDomainAndRejectsOutside()
        {
            // Maps positions 1..3 onto values 10..12, so each position gains 9 and eval(2) is 11.
            IPureFunction<int, int> shifted = SpanSpan1D.create(1, 3, 10, 12);

            Assert.Equal(11, shifted.eval(2));
            Assert.Equal(3, shifted.card);
            Assert.Equal("10..12=>1..3", shifted.trueInvert.ToString());
            // Positions outside 1..3 are rejected, and so is position 3 of the zero-based 0..2.
            Assert.Throws<ArgumentOutOfDomainException>(() => shifted.eval(0));
            Assert.Throws<ArgumentOutOfDomainException>(() => Span1D.create(3).eval(3));
        }

        [Fact]
        public void SpanNdDomain()
        {
            // A 3 by 4 grid of index pairs, first component 0..2 and second 0..3. It is cast to
            // its typed interface to reach the tuple-valued members.
            IPureFunction<Tuple02<int, int>, int> grid = (IPureFunction<Tuple02<int, int>, int>)PureFunc.spannd(3, 4);

            Assert.Equal(12, grid.card);
            Assert.Equal(new[] { 0, 0 }, elems(grid.first));
            // Positions run with the last component fastest: 6 divided by 4 is 1 remainder 2,
            // giving (1, 2).
            Assert.Equal(new[] { 1, 2 }, elems(grid.eval(6)));
            Assert.Equal(new[] { 2, 3 }, elems(grid.last));
            // Positions 3 and 4 are (0, 3) and (1, 0), where the second component wraps.
            Assert.Equal(new[] { 0, 3, 1, 0 }, grid.values.Skip(3).Take(2).SelectMany(elems));
            Assert.True(grid.isin(new Tuple02<int, int>(2, 3)));
            Assert.False(grid.isin(new Tuple02<int, int>(3, 0)));
            // Each component is clamped on its own: 7 goes to 2 and -1 goes to 0.
            Assert.Equal(new[] { 2, 0 }, elems(grid.clamp(new Tuple02<int, int>(7, -1))));
            Assert.Equal(Span1D.create(4), grid.project(1));
            Assert.True(PureFunc.isSpanNd(grid));
            Assert.True(PureFunc.isTimes(grid));
            Assert.Equal("[0..2, 0..3]", grid.ToString());
            Assert.Throws<ArgumentOutOfDomainException>(() => grid.eval(12));
        }

        [Fact]
        public void SpanNdStartsAndSizes()
        {
            // Starts 1 and 10 with sizes 2 and 3 give the components 1..2 and 10..12.
            IPureFunction box = PureFunc.createSpanNdDomain(new[] { 1, 10 }, new[] { 2, 3 });
            int[] starts, sizes;
            PureFunc.getStartsSizes(box, out starts, out sizes);

            Assert.Equal(new[] { 1, 10 }, starts);
            Assert.Equal(new[] { 2, 3 }, sizes);
            Assert.Equal(new[] { 1, 10 }, PureFunc.getFullDomainStart(box));
            Assert.Equal(new[] { 2, 3 }, PureFunc.getFullDomainSize(box));
            Assert.Equal(new IPureFunction[] { Span1D.create(1, 2), Span1D.create(10, 12) }, PureFunc.compArray(box));
            Assert.Equal(PureFunc.compArray(box), PureFunc.returnFactorize(box));
            // The total int domain has no starts and sizes, so getStartsSizes throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => PureFunc.getStartsSizes(PureFunc.intTotalDomain, out starts, out sizes));
        }

        [Fact]
        public void FastSpanNdHasTheSameValuesAsTheTimesDomain()
        {
            // Two-by-three product of 0..1 and 1..3.
            IPureFunction fast = PureFunc.fastCreateSpanNd(Span1D.create(2), Span1D.create(1, 3));

            Assert.True(PureFunc.isSpanNd(fast));
            // Flattens each tuple into its ints, so both domains must list the same tuples in the
            // same order.
            Assert.Equal(PureFunc.createTimesDomain(Span1D.create(2), Span1D.create(1, 3)).values.Cast<object>().SelectMany(elems),
                fast.values.Cast<object>().SelectMany(elems));
            // With a single total factor the call returns that same instance.
            Assert.Same(PureFunc.intTotalDomain, PureFunc.fastCreateSpanNd(PureFunc.intTotalDomain));
            IPureFunction flat = PureFunc.createTimesDomain(Span1D.create(3), Span1D.create(4), Span1D.create(5));
            IPureFunction grouped = PureFunc.createTimesDomain(PureFunc.fastCreateSpanNd(Span1D.create(3), Span1D.create(4)), Span1D.create(5));
            // A span product nested as a factor is flattened, so the grouped and flat forms are
            // equal and, as .NET requires of equal objects, have the same hash code.
            Assert.Equal(flat, grouped);
            Assert.Equal(flat.GetHashCode(), grouped.GetHashCode());
        }

        [Fact]
        public void TimesDomainFactorizesItsTimesFactors()
        {
            IPureFunction cube = PureFunc.createTimesDomain(PureFunc.spannd(3, 4), Span1D.create(2));

            // The nested pair and the third factor become one three-component tuple with 3 × 4 × 2
            // = 24 elements.
            Assert.Equal(typeof(Tuple03<int, int, int>), cube.returnType);
            Assert.Equal(24, cube.card);
            Assert.Equal(Span1D.create(2), cube.project(2));
            Assert.True(PureFunc.isSpanNd(cube));
        }

        [Fact]
        public void TimesDomainWithAnInfiniteFactorHasNoCard()
        {
            IPureFunction strip = PureFunc.createTimesDomain(Span1D.create(2), PureFunc.intTotalDomain);

            Assert.False(strip.isFinite);
            Assert.False(PureFunc.isSpanNd(strip));
            // A product with any infinite factor has no cardinality and cannot be enumerated.
            Assert.Throws<InfiniteDomainException>(() => strip.card);
            Assert.Throws<InfiniteDomainException>(() => strip.values.Cast<object>().First());
        }

        [Fact]
        public void TimesDomainOfTotalOrNilFactorsCollapses()
        {
            Assert.True(PureFunc.isTotal(PureFunc.createTimesDomain(PureFunc.intTotalDomain, PureFunc.intTotalDomain)));
            Assert.True(PureFunc.isNil(PureFunc.createTimesDomain(Span1D.create(3), PureFunc.intNilDomain)));
        }

        [Fact]
        public void TotalAndNilDomains()
        {
            IPureFunction<int, int> total = PureFunc.intTotalDomain;
            IPureFunction<int, int> nil = PureFunc.intNilDomain;

            Assert.False(total.isFinite);
            Assert.Throws<InfiniteDomainException>(() => total.card);
            Assert.Throws<InfiniteDomainException>(() => total.values.First());
            Assert.True(total.isin(-7));
            Assert.Equal(7, total.eval(7));
            Assert.Equal(7, total.clamp(7));
            // Projecting a total product domain gives the total domain of that component.
            Assert.True(PureFunc.isTotal(PureFunc.createTotalDomain(typeof(Tuple02<int, bool>)).project(1)));

            Assert.True(nil.isFinite);
            Assert.Equal(0, nil.card);
            Assert.Empty(nil.values);
            Assert.False(nil.isin(0));
            // The nil domain has no element, so first, eval and clamp all throw NilValueException.
            Assert.Throws<NilValueException>(() => nil.first);
            Assert.Throws<NilValueException>(() => nil.eval(0));
            Assert.Throws<NilValueException>(() => nil.clamp(0));
            Assert.True(PureFunc.isNil(PureFunc.createNilDomain(typeof(Tuple02<int, int>)).project(0)));
        }

        [Fact]
        public void TotalBoolDomainIsFinite()
        {
            // bool has only two values, so its total domain is finite and enumerates false, then
            // true.
            IPureFunction<bool, int> bools = PureFunc.createTotalDomain<bool>();

            Assert.Equal(2, bools.card);
            Assert.Equal(new[] { false, true }, bools.values);
            Assert.True(bools.eval(1));
        }

        [Fact]
        public void TotalDomainOfOtherTypesIsNotEvaluatable()
        {
            // A total domain of float cannot be indexed, so eval throws NotEvaluatableException.
            Assert.Throws<NotEvaluatableException>(() => PureFunc.createTotalDomain<float>().eval(0));
        }

        [Fact]
        public void BoundVariables()
        {
            BoundVar i = BoundVar.create(typeof(int), "i");
            BoundVar<int> j = new BoundVar<int>("j", 2, 5);

            Assert.Equal(typeof(int), i.type);
            Assert.Equal("i", i.name);
            Assert.Null(i.dom);
            // ToString joins the type keyword and the name with no separator, and appends the
            // domain after a colon when one is set.
            Assert.Equal("inti", i.ToString());
            Assert.Equal(Span1D.create(2, 5), j.dom);
            Assert.Equal("intj:2..5", j.ToString());
        }

        [Fact]
        public void DomainClamping()
        {
            Assert.Equal(9, DomUtils.clamp(12, Span1D.create(0, 9)));
            Assert.Equal(12, DomUtils.clamp(12, PureFunc.intTotalDomain));
            Tuple02<int, int> clamped = DomUtils.clamp(new Tuple02<int, int>(12, -3), (IPureFunction<Tuple02<int, int>>)PureFunc.spannd(3, 4));
            Assert.Equal(new[] { 2, 0 }, elems(clamped));
            // Clamping into a shifted span is not supported and throws.
            Assert.Throws<NotSupportedException>(() => DomUtils.clamp(1, SpanSpan1D.create(1, 3, 10, 12)));

            // clamp1d takes the value first and the domain second: -5 clamped into 0..9 gives 0.
            Assert.Equal(0, DomUtilMembers.clamp1d.eval(new object[] { -5, Span1D.create(0, 9) }));
        }
    }
}

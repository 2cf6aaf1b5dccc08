/*
 * Exercises RtArray, an array whose dimensions have start indices, through a shared 2×3 fixture
 * and small 1-d arrays. The tests cover bounds, reads, writes, domain and type errors, equality,
 * copying and freezing.
 */
using System;
using System.Linq;
using Xunit;

namespace EvriRa.Tests
{
    public class ArrayTests
    {
        static RtArray<int, Tuple02<int, int>> shifted()
        {
            // Rows get indices 1..2 and columns 10..12, since the second argument gives each
            // dimension's start.
            return new RtArray<int, Tuple02<int, int>>(new int[,] { { 1, 2, 3 }, { 4, 5, 6 } }, new[] { 1, 10 });
        }

        [Fact]
        public void ArrayOverASystemArray()
        {
            RtArray<int, Tuple02<int, int>> arr = shifted();

            Assert.Equal(6, arr.card);
            Assert.Equal(new[] { 1, 10 }, arr.starts);
            // Ends are inclusive, start + size - 1, so 1 + 2 - 1 = 2 and 10 + 3 - 1 = 12.
            Assert.Equal(new[] { 2, 12 }, arr.ends);
            // Index (2, 11) maps to data row 2 - 1 = 1 and column 11 - 10 = 1, which holds 5.
            Assert.Equal(5, arr.getIndexVal(new[] { 2, 11 }));
            Assert.Equal(3, arr.eval(new Tuple02<int, int>(1, 12)));
            Assert.Equal(6, arr.eval(new object[] { 2, 12 }));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, arr.values);
            Assert.Equal(new int[,] { { 1, 2, 3 }, { 4, 5, 6 } }, arr.getAllValues());
            Assert.Equal(typeof(Tuple02<int, int>), TypeOps.funcParamTuple(TypeOps.getFuncType(arr)));
        }

        [Fact]
        public void SetThenGetOfOneIndexWithStarts()
        {
            RtArray<int, Tuple02<int, int>> arr = shifted();

            arr.setIndexVal(42, new[] { 1, 10 });
            arr.setvalue(new Tuple02<int, int>(2, 12), 43);

            Assert.Equal(42, arr.getIndexVal(new[] { 1, 10 }));
            Assert.Equal(43, arr.getIndexVal(new[] { 2, 12 }));
            // Both writes reach the same storage: (1, 10) is the first element in row-major order
            // and (2, 12) the last.
            Assert.Equal(new[] { 42, 2, 3, 4, 5, 43 }, arr.values);
        }

        [Fact]
        public void AccessOutsideTheArrayIsOutOfDomain()
        {
            RtArray<int, Tuple02<int, int>> arr = shifted();

            // Row 0 lies below start 1, and row 3 lies past end 2.
            Assert.Throws<ArgumentOutOfDomainException>(() => arr.getIndexVal(new[] { 0, 10 }));
            Assert.Throws<ArgumentOutOfDomainException>(() => arr.setIndexVal(1, new[] { 3, 10 }));
        }

        [Fact]
        public void ElementOfTheWrongTypeIsAMismatch()
        {
            INdArray arr = shifted();

            Assert.Throws<TypeMismatchException>(() => arr.setIndexVal("x", new[] { 1, 10 }));
            // An int[] cannot back a string array, and 2-d data cannot back an array indexed by
            // one int.
            Assert.Throws<TypeMismatchException>(() => new RtArray<string, int>(new int[] { 1 }));
            Assert.Throws<TypeMismatchException>(() => new RtArray<int, int>(new int[,] { { 1 } }));
        }

        [Fact]
        public void ArrayFromElementTypeStartsAndSizes()
        {
            RtArray<double, int> arr = new RtArray<double, int>(typeof(double), new[] { 5 }, new[] { 3 });

            arr.setIndexVal(2.5, new[] { 6 });

            // Start 5 and size 3 give indices 5..7, so index 6 is the middle element; the others
            // keep 0.0.
            Assert.Equal(new[] { 0.0, 2.5, 0.0 }, arr.values);
            Assert.Equal(2.5, arr.eval(6));
        }

        [Fact]
        public void ArraysWithTheSameDomainAndValuesAreEqual()
        {
            RtArray<int, int> a = new RtArray<int, int>(new[] { 1, 2 });
            RtArray<int, int> b = new RtArray<int, int>(new[] { 1, 2 });

            Assert.Equal(a, b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.NotEqual(a, new RtArray<int, int>(new[] { 1, 3 }));
            // The same values with start 1 instead of 0 still differ, so equality compares the
            // domain as well.
            Assert.NotEqual(a, new RtArray<int, int>(new[] { 1, 2 }, new[] { 1 }));
        }

        [Fact]
        public void GetAllValuesIsACopy()
        {
            RtArray<int, int> arr = new RtArray<int, int>(new[] { 1, 2 });

            // Writing into the returned array must leave arr unchanged.
            arr.getAllValues().SetValue(9, 0);

            Assert.Equal(1, arr.getIndexVal(new[] { 0 }));
        }

        [Fact]
        public void FreezeMarksTheArrayFrozen()
        {
            RtArray<int, int> arr = new RtArray<int, int>(new[] { 1, 2 });
            Assert.False(arr.frozen);

            arr.freeze();

            Assert.True(arr.frozen);
        }
    }
}

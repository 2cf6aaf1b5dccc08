using System;

namespace EvriRa.Common
{
    /// <summary>
    /// Operations over plain arrays used throughout EvriRa.
    /// </summary>
    public static class ArrOps
    {
        //whether all elements are the same
        public static bool allSame<T>(T[] a)
        {
            // An empty array gives true: TrueForAll calls no predicate, so a[0] is never read.
            return Array.TrueForAll(a, x => Equals(x, a[0]));
        }

        //whether pred holds for all pairs of elements at the same index
        public static bool allTrue<T>(T[] a, T[] b, Func<T, T, bool> pred)
        {
            // Arrays of different length never match; two empty arrays always do.
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (!pred(a[i], b[i]))
                    return false;
            }
            return true;
        }

        //whether two arrays hold the same references in the same order
        public static bool equalRef<T>(T[] a, T[] b) where T : class
        {
            return allTrue(a, b, (x, y) => ReferenceEquals(x, y));
        }

        //concatenates arrays
        public static T[] con<T>(params T[][] arrs)
        {
            int n = 0;
            foreach (T[] arr in arrs)
                n += arr.Length;
            T[] res = new T[n];
            n = 0;
            foreach (T[] arr in arrs)
            {
                arr.CopyTo(res, n);
                n += arr.Length;
            }
            return res;
        }

        //the elements from the first up to and including the one at index last
        public static T[] head<T>(T[] a, int last)
        {
            // last = -1 gives an empty array; a value of last at or past a.Length throws.
            T[] res = new T[last + 1];
            Array.Copy(a, res, last + 1);
            return res;
        }

        //the elements after the first n
        public static T[] tail<T>(T[] a, int n)
        {
            T[] res = new T[a.Length - n];
            Array.Copy(a, n, res, 0, res.Length);
            return res;
        }

        //an array of n copies of a value
        public static T[] idarr<T>(T val, int n)
        {
            T[] res = new T[n];
            for (int i = 0; i < n; i++)
                res[i] = val;
            return res;
        }

        //the elements at the given indices
        public static T[] index<T>(T[] a, int[] inds)
        {
            return Array.ConvertAll(inds, i => a[i]);
        }

        public static TR[] map2<T1, T2, TR>(T1[] a, T2[] b, Func<T1, T2, TR> f)
        {
            // Length is taken from a; b must be at least as long, and extra elements of b are
            // ignored.
            TR[] res = new TR[a.Length];
            for (int i = 0; i < a.Length; i++)
                res[i] = f(a[i], b[i]);
            return res;
        }

        public static T reduce<T>(T[] a, Func<T, T, T> f)
        {
            // An empty array throws IndexOutOfRangeException; a single element is returned
            // unchanged.
            T res = a[0];
            for (int i = 1; i < a.Length; i++)
                res = f(res, a[i]);
            return res;
        }

        //cumulative products of the sizes from the last dimension: cumSizes[k] is the product of the last k + 1 sizes
        public static int[] cumSizes(int[] sizes)
        {
            // Example: sizes {2, 3, 4} give {4, 12, 24}; the last entry is the total element
            // count.
            int n = sizes.Length;
            int[] res = new int[n];
            int cs = 1;
            for (int k = 0; k < n; k++)
            {
                cs *= sizes[n - 1 - k];
                res[k] = cs;
            }
            return res;
        }

        //the row-major index tuple of a position, given the cumulative sizes
        public static int[] indices(int pos, int[] cumSizes)
        {
            return ArrayUtils.getIndices(pos, cumSizes);
        }

        //the sizes of all dimensions of an array
        public static int[] sizes(this Array arr)
        {
            int[] res = new int[arr.Rank];
            for (int i = 0; i < res.Length; i++)
                res[i] = arr.GetLength(i);
            return res;
        }
    }
}

/*
 * N-dimensional array function backed by a System.Array whose indices are offset by per-dimension
 * start values. The constructors copy or allocate the backing array and check that TR accepts its
 * element type and that TA is an int tuple with one entry per dimension. Reads and writes subtract
 * the starts, and out-of-range errors become ArgumentOutOfDomainException.
 */
using System;
using EvriRa.Common;

using Tup = EvriRa.Tuple;
using TupAttr = EvriRa.TupleAttribute;

namespace EvriRa
{

    public class RtArray<TR, TA> : BaseArray<TR, TA>
    {
        //backing array
        System.Array arr;

        public RtArray(System.Array arr, int[] start)
            : base(start, (arr ?? throw new ArgumentNullException()).sizes())
        {
            // The caller's array is cloned, so later changes to it do not reach this function.
            this.arr = (System.Array)arr.Clone();

            Type elemType = this.arr.GetType().GetElementType();

            if (!TypeOps.isOneWayCompat(typeof(TR), elemType))
                throw new TypeMismatchException();

            if (typeof(TA) != TypeOps.tupleUniform(typeof(int), this.arr.Rank))
                throw new TypeMismatchException();
        }

        public RtArray(System.Array arr): this(arr, ArrOps.idarr(0, (arr ?? throw new ArgumentNullException()).Rank))
        {
        }

        public RtArray(Type type, int[] starts, int[] sizes)
            : base(starts, sizes)
        {
            if (type == null || starts == null || sizes == null) throw new ArgumentNullException();
            if (starts.Length != sizes.Length) throw new ArgumentException();

            if (!TypeOps.isOneWayCompat(typeof(TR), type))
                throw new TypeMismatchException();

            if (typeof(TA) != TypeOps.tupleUniform(typeof(int), sizes.Length))
                throw new TypeMismatchException();

            this.arr = System.Array.CreateInstance(type, sizes);
        }

        public override TR getIndexVal(int[] inds)
        {
            // Absolute indices become zero-based ones: index [5,7] with starts [2,3] reads backing
            // element [3,4].
            int[] normalizedInds = ArrOps.map2(inds, starts, (a, b) => a - b);

            try
            {
                return (TR)arr.GetValue(normalizedInds);
            }
            catch (IndexOutOfRangeException e)
            {
                throw new ArgumentOutOfDomainException("", e);
            }
        }

        public override void simpleSetElem(TA arg, TR val)
        {
            // The tuple's ints pass through relInds before SetValue; a value the backing array
            // cannot hold surfaces as TypeMismatchException.
            int[] inds = relInds(Tup.getElems<int>(arg));

            try
            {
                this.arr.SetValue(val, inds);
            }
            catch (InvalidCastException e)
            {
                throw new TypeMismatchException("", e);
            }
            catch (IndexOutOfRangeException e)
            {
                throw new ArgumentOutOfDomainException("", e);
            }
        }

        public override System.Array getAllValues()
        {
            // A copy is returned, so callers cannot alter the backing array through it.
            return (System.Array)this.arr.Clone();
        }
    }
}

/*
 * Defines a writable function base with a freeze flag, and an abstract n-dimensional array whose
 * domain is every integer index tuple in a rectangular span. DataFunction turns object-typed
 * writes into typed setvalue calls. BaseArray records per-dimension starts, sizes, inclusive ends
 * and cell count, and answers eval by unpacking the tuple into ints for getIndexVal. It sends
 * writes through setvalue to simpleSetElem, and caches a hash of all values that each setvalue
 * clears.
 */
using System;

using EvriRa.Backend;
using EvriRa.Common;

namespace EvriRa
{
    public abstract class DataFunction<TR, TA> : PureFunction<TR, TA>, IDataFunction<TR, TA>
    {
        protected volatile bool ffrozen;

        protected DataFunction(IPureFunction domain) : base(domain) { }

        public abstract void simpleSetElem(TA arg, TR val);
        public abstract void setvalue(TA arg, TR val);

        /// <summary>
        /// Casts arg to TA, so a wrongly typed argument raises InvalidCastException before any
        /// store happens.
        /// </summary>
        public virtual void setvalue(object arg, TR val)
        {
            setvalue((TA)arg, val);
        }

        public bool frozen
        {
            get 
            {
                bool result;
                lock (this) result = ffrozen;

                return result;
            }
        }

        public virtual void freeze()
        {
            lock(this)
                ffrozen = true;
        }

        /// <summary>
        /// base.GetHashCode() binds to the parent PureFunction implementation, so in BaseArray this
        /// gives the inherited hash, not the cached value hash.
        /// </summary>
        public virtual int objectHashCode
        {
            get { return base.GetHashCode(); }
        }

        public virtual void setvalue(object arg, object val)
        {
            setvalue((TA)arg, (TR)val);
        }

        public virtual EvriRa.Backend.IRepresentation representation
        {
            get { return null; }
        }
    }

    public abstract class BaseArray<TR, TA> : DataFunction<TR, TA>, INdArray<TR, TA>
	{
		private int[] sstarts;
		private int[] eends;
		private int[] ssizes;
		private int ccard;
        private int hhc;
        private bool hhashActual;
        protected readonly bool zzeroStarts;

		public abstract TR getIndexVal(int[] inds);

        public abstract Array getAllValues();

        protected BaseArray(IPureFunction domain) : base(domain) { }
		
		protected BaseArray(int[] starts, int[] sizes) : this(PureFunc.createSpanNdDomain(starts, sizes))
		{
			if(starts == null || sizes == null)
				throw new ArgumentNullException();

            // TA must be the uniform tuple of ints with one slot per dimension, e.g. sizes of
            // length 2 needs the two-int tuple type.
            if(typeof(TA) != TypeOps.tupleUniform(typeof(int), sizes.Length))
                throw new TypeMismatchException();

			sstarts = starts;
			ssizes = sizes;

			// Inclusive end per dimension: start 2 with size 5 gives end 6.
			eends = ArrOps.map2(sstarts, ssizes, (int a, int b) => { return a + b - 1; });

			zzeroStarts = Array.TrueForAll(sstarts, x => x == 0);
			// Cell count as the product of sizes: {3, 4} gives 12.
			ccard = ArrOps.reduce(ssizes, (a, b) => { return a * b; });
		}

		/// <summary>
		/// Shifts absolute indices to zero-based ones: indices {5, 7} with starts {2, 3} give {3,
		/// 4}.
		/// </summary>
		protected int[] relInds(int[] inds)
		{
			return ArrOps.map2(inds, sstarts, (a, b) => { return a - b; });
		}

        public override FuncFlags funcFlags
        {
            get { return FuncFlags.IsArray; }
        }

        public int[] starts { get { return sstarts; } }
        public int[] ends { get { return eends; } }
        public int[] sizes { get { return ssizes; } }

		public override void setvalue(TA arg, TR val)
        {
            // The lock ties the store to the hash reset, so a GetHashCode call made after this
            // returns recomputes instead of reusing the old value.
            lock(this) {
			    simpleSetElem(arg, val);
			    hhashActual = false;
            }
        }

		public virtual void setIndexVal(TR val, int[] inds)
        {
			// Boxes each index into a tuple and goes through setvalue, so the cached hash is
			// cleared as well.
			setvalue((TA)EvriRa.PureFunc.createTuple( Array.ConvertAll(inds, a => (object)a) ), val);
		}

        object INdArray.getIndexVal(int[] inds)
        {
            return getIndexVal(inds);
        }

        void INdArray.setIndexVal(object val, int[] inds)
        {
            try
            {
                setIndexVal((TR)val, inds);
            }
            catch (InvalidCastException ic) { throw new TypeMismatchException("", ic); }
        }

		public override int card { get { return ccard; } }
		public override TR eval(TA args) { return getIndexVal( Tuple.getElems<int>(args)); }
		public override IPureFunction project(params int[] dims) { throw new NotImplementedException(); }
        public override IPureFunction pseudoInvert { get { throw new NotImplementedException(); } }
        public override IPureFunction<TR, int> range { get { throw new NotImplementedException(); } }
		public override IPureFunction<TR, TR> rid { get { throw new NotImplementedException(); } }
		public override IPureFunction<TA, TR> trueInvert { get { throw new NotImplementedException(); } }

		public override bool Equals(object obj)
		{
			if(obj == null)
				return false;

			if(! (obj is BaseArray<TR, TA>))
				return false;

			//safe, we check it above
			BaseArray<TR, TA> other = (BaseArray<TR, TA>)obj;

			if(! ArrOps.allTrue(starts, other.starts, (a, b) => { return a == b; } ) )
				return false;

			if(! ArrOps.allTrue(ends, other.ends, (a, b) => { return a == b; } ) )
				return false;

            if (!ArrOps.allTrue(sizes, other.sizes, (a, b) => { return a == b; }))
                return false;

			// Bounds already match, so each point of this domain is valid for other; comparison
			// stops at the first unequal value.
			foreach(TA arg in dom.values)
			{
				if( ! eval(arg).Equals(other.eval(arg)) )
					return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			int hc;

			lock(this)
			{
				if(hhashActual)
				{
					hc = hhc;
				}
				else
				{
					// Seeds with both type hashes and XORs in each value; equal values cancel, so
					// int values {7, 7} add 7 ^ 7 = 0.
					hhc = typeof(TA).GetHashCode() ^ typeof(TR).GetHashCode();

					foreach(TR val in values)
					{
						hhc ^= val.GetHashCode();
					}

					hhashActual = true;
					hc = hhc;
				}
			}

			return hc;
		}

        public override TR clamp(TR val)
        {
            throw new NotImplementedException();
        }

        public override IPureFunction<int, int> cardv
        {
            get { throw new NotImplementedException(); }
        }
    }
}

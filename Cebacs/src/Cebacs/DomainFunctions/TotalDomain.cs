/*
 * Domain containing every value of TR. Only bool is finite: it has cardinality 2, first false and
 * last true, and yields false then true. For every other type the cardinality is stored as -1,
 * which marks the domain infinite and makes card, first, last and values throw
 * InfiniteDomainException. Evaluation maps an index to a value for int and bool only. The static
 * set operations make total absorbing for union and conversion, the identity for intersection, and
 * inclusive of any domain.
 */
using System;
using System.Collections.Generic;

namespace EvriRa
{
    public class TotalDomain<TR> : DomainFunction<TR>
    {
        //in the case of some well known types, card and domain maybe used during static instantiation, when _this_ is undefined
        int ccard;
        TR ffirst;
        TR llast;

        public TotalDomain()
            : base(null)
        {
            if (typeof(TR) == typeof(bool))
            {
                ccard = 2;
                ffirst = (TR)(object)false;
                llast = (TR)(object)true;
            }
            else
            {
                // -1 is the infinity marker that isFinite tests; the default values in ffirst and
                // llast are never returned, since the getters throw first.
                ccard = -1;
                ffirst = default(TR);
                llast = default(TR);
            }

            // The int case must be its own domain; otherwise building TotalDomain<int> would build
            // another one without end.
            if (typeof(TR) == typeof(int))
            {
                this.ddomain = this;
            }
            else
            {
                this.ddomain = new TotalDomain<int>();
            }
        }


        public override FuncFlags funcFlags
        {
            get { return FuncFlags.IsTotal; }
        }

        public override long lcard
        {
            get
            {
                // For bool this is 2, the int count widened to long.
                if (!this.isFinite)
                    throw new InfiniteDomainException();

                return ccard;
            }
        }

        public override int card
        {
            get
            {
                if (!this.isFinite)
                    throw new InfiniteDomainException();

                return ccard;
            }
        }

        public override TR first
        {
            get
            {
                if (!this.isFinite)
                    throw new InfiniteDomainException();

                return ffirst;
            }
        }
        
        public override bool isFinite
        {
            get { return this.ccard != -1; }
        }

        public override TR last
        {
            get
            {
                if (!this.isFinite)
                    throw new InfiniteDomainException();

                return llast;
            }
        }

        public override IPureFunction<TR, int> range
        {
            get { return this; }
        }

        public override IEnumerable<TR> values
        {
            get
            {
                // This is an iterator body, so the exception is raised on the first MoveNext, not
                // when the property is read.
                if (!this.isFinite)
                    throw new InfiniteDomainException();
                
                if(typeof(TR) == typeof(bool))
                {
                    yield return (TR)(object)false;
                    yield return (TR)(object)true;
                }
            }
        }

        public override bool Equals(object obj)
        {
            // Exact type check, so TotalDomain<int> never equals TotalDomain<bool>.
            if (obj == null || obj.GetType() != typeof(TotalDomain<TR>))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return typeof(TR).GetHashCode() ^ 249482974;
        }

        public override string ToString()
        {
            return "total";
        }

        public override TR eval(int args)
        {
            if(typeof(TR) == typeof(int))
            {
                // Identity on int: eval(7) returns 7.
                return (TR)(object)args;
            }
            else if(typeof(TR) == typeof(bool))
            {
                // Index 1 gives true and every other index gives false, so eval(0) is false.
                return (TR)(object)(args == 1);
            }
            else
            {
                throw new NotEvaluatableException();
            }
        }

        public override bool isin(TR a)
        {
            return true;
        }

        public override IPureFunction project(params int[] dims)
        {
            return PureFunc.createTotalDomain(TypeOps.project(typeof(TR), dims));
        }

        public override TR clamp(TR val)
        {
            return val;
        }

        #region Set operations

        [SetOp((int)ExprSide.Right, true)]
        public static IPureFunction union(TotalDomain<TR> a, IPureFunction b)
        {
            return a;
        }

        [SetOp((int) ExprSide.Right, true)]
        public static IPureFunction conv(TotalDomain<TR> a, IPureFunction b)
        {
            return a;
        }

        [SetOp((int)ExprSide.Right, true)]
        public static IPureFunction inters(TotalDomain<TR> a, IPureFunction b)
        {
            // Intersecting with everything leaves the other domain unchanged.
            return b;
        }

        [SetOp((int)ExprSide.Right, false)]
        public static bool includes(TotalDomain<TR> a, IPureFunction b)
        {
            return true;
        }

        [SetOp((int)ExprSide.Right, true)]
        public static bool equiv(TotalDomain<TR> a, IPureFunction b)
        {
            // A non-bool total domain is equivalent only to the same total type. For bool, b
            // matches when it has exactly two elements and evaluates to false at 0 and to true at
            // 1.
            if (typeof(TR) != typeof(bool))
            {
                return a.Equals(b);
            }
            else if (b.card == 2)
            {
                if (!(bool)b.eval(new object[] { 0 }) && (bool)b.eval(new object[] { 1 }))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}

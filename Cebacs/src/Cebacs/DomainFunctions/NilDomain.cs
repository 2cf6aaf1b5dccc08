/*
 * Empty domain of element type TR: it holds no values, has cardinality zero and rejects every
 * membership test. Asking it for first, last, an evaluated value or a clamped value throws
 * NilValueException. Its own domain is a nil int domain, which is the instance itself when TR is
 * int. The static set operations treat nil as the identity for union and conversion and as
 * absorbing for intersection.
 */
using System;
using System.Collections.Generic;

namespace EvriRa
{
    public class NilDomain<TR> : DomainFunction<TR>
    {
        public NilDomain()
            : base(null)
        {
            // The base gets null and ddomain is set here. For int the instance is its own domain;
            // any other TR builds exactly one NilDomain<int>, so construction does not recurse
            // without end.
            if (typeof(TR) == typeof(int))
            {
                this.ddomain = this;
            }
            else
            {
                this.ddomain = new NilDomain<int>();
            }
        }

        //Domain

        public override bool isFinite
        {
            get { return true; }
        }

        public override FuncFlags funcFlags
        {
            get { return FuncFlags.IsNil; }
        }

        public override int card
        {
            get { return 0; }
        }

        public override long lcard
        {
            get { return 0; }
        }

        public override TR first
        {
            get { throw new NilValueException(); }
        }

        public override TR last
        {
            get { throw new NilValueException(); }
        }

        public override IPureFunction<TR, int> range
        {
            get { return this; }
        }


        public override IEnumerable<TR> values
        {
            get { yield break; }
        }

        //Objecties

        public override bool Equals(object obj)
        {
            // Equality is by exact runtime type, so a nil domain of another element type, or a
            // subclass, compares unequal.
            if (obj != null && obj.GetType() == typeof(NilDomain<TR>))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash depends only on TR, matching Equals, under which all instances of one TR
            // are equal.
            return typeof(TR).GetHashCode() ^ 251592446;
        }

        public override string ToString()
        {
            return "nil";
        }

        //Functions

        public override TR eval(int args)
        {
            throw new NilValueException();
        }

        public override bool isin(TR a)
        {
            return false;
        }

        public override IPureFunction project(params int[] dims)
        {
            // Projection keeps nil-ness: the element type is projected and a nil domain of the
            // projected type is built.
            return PureFunc.createNilDomain(TypeOps.project(typeof(TR), dims));
        }

        public override TR clamp(TR val)
        {
            throw new NilValueException();
        }

        #region Set operations

        [SetOp((int)ExprSide.None, true)]
        public static IPureFunction union(NilDomain<TR> a, IPureFunction b)
        {
            return b;
        }
        
        [SetOp((int)ExprSide.None, true)]
        public static IPureFunction inters(NilDomain<TR> a, IPureFunction b)
        {
            return a;
        }

        [SetOp((int)ExprSide.None, false)]
        public static bool includes(NilDomain<TR> a, IPureFunction b)
        {
            // Nil contains only another nil domain.
            if(PureFunc.isNil(b))
            { 
                return true;
            }

            return false;
        }

        [SetOp((int)ExprSide.None, true)]
        public static bool equiv(NilDomain<TR> a, IPureFunction b)
        {
            return a.Equals(b);
        }

        [SetOp((int)ExprSide.None, true)]
        public static IPureFunction conv(NilDomain<TR> a, IPureFunction b)
        {
            return b;
        }


        #endregion

    }
}

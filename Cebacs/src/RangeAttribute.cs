/*
 * Attribute family describing value ranges of functions and parameters: plain markers for methods,
 * an abstract return-range type whose subclasses compute the range in init, and parameter
 * attributes that derive an effective range from a given one.
 */
using System;
using System.Reflection;

namespace EvriRa {
	public abstract class RangeAttribute : FuncAttribute {
		protected RangeAttribute() : base() { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class InRangeAttribute : RangeAttribute {
		public InRangeAttribute() : base() { }
	}
	[AttributeUsage(AttributeTargets.Method)]
	public class CornerRangeAttribute : RangeAttribute {
		public CornerRangeAttribute() : base() { }
	}

	public abstract class RetRangeAttribute : RangeAttribute {
		private IPureFunction rrange;
		public IPureFunction range { get { return rrange; } protected set { rrange = value; } }
		/// <summary>
		/// Subclasses must implement init and set range there through the protected setter.
		/// </summary>
		public abstract override void init(MemberInfo mi);
		protected RetRangeAttribute() : base() { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RetIntRangeAttribute : RangeAttribute {
		private int a;
		private int b;
		public RetIntRangeAttribute(int a, int b) {
			this.a = a;
			this.b = b;
		}
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public abstract class GenRangeAttribute : RangeAttribute {
		public abstract IPureFunction effRange(IPureFunction range);
		protected GenRangeAttribute() : base() { }
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class GenIntRangeAttribute : GenRangeAttribute {
		private int vval;

		public GenIntRangeAttribute(int val) {
			vval = val;
		}

		public override IPureFunction effRange(IPureFunction range) {
			// A null range yields null; otherwise the one-point span from val to val is combined
			// with the range by SetOps.conv.
			if (range == null) { return null; }
			return SetOps.conv(Span1D.create(vval,vval), range);
		}
	}
}

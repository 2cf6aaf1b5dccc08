/*
 * Exposes function objects for overloads of the Math type, each found by name and parameter types
 * through reflection and wrapped by MemberCache.instance.create, and caches closed generic types
 * keyed by definition and argument list. The float and double groups repeat the same names and
 * differ only in parameter type; long and int have abs, sign and clamp, and int adds six
 * comparisons. Clamp for long and int and the int comparisons keep their result in a static field
 * after the first read, while the others call create on every read. GenericCache checks a shared
 * dictionary first and calls MakeGenericType only on a miss.
 */
using System.Collections.Generic;
using System.Reflection;


using EvriRa.Common;

namespace EvriRa
{
	/// <summary>
	/// Every property passes a lowercase name to Math.GetMethod; the lookup is case-sensitive, and
	/// GetMethod returns null when no public method matches the name and types, in which case
	/// create receives null.
	/// </summary>
	public static class MathMembers
	{
		/// <summary>
		/// Filled lazily by longClamp and intClamp; null means not yet built.
		/// </summary>
		private static IMethodFunction cachedLongClamp;
		private static IMethodFunction cachedIntClamp;

		/// <summary>
		/// Lazy stores for the int comparison properties, each set on the first read of its
		/// property and returned afterwards.
		/// </summary>
		private static IMethodFunction cachedIntEq;
		private static IMethodFunction cachedIntNeq;
		private static IMethodFunction cachedIntLt;
		private static IMethodFunction cachedIntGt;
		private static IMethodFunction cachedIntLte;
		private static IMethodFunction cachedIntGte;

		[PureFunction]
		public static IMethodFunction floatSqrt
		{
			get
			{
				// The result of create is cast to IMethodFunction; an object of another type would
				// raise InvalidCastException here.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sqrt", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatAbs
		{
			get
			{
				// Same shape as floatSqrt: a fresh GetMethod lookup and create call on every read.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("abs", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatArccos
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arccos", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatArcsin
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arcsin", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatArctg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arctg", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatAtan2
		{
			get
			{
				// Two float parameters; the order of the type array must match the declared
				// parameter order for the lookup to succeed.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("atan2", new System.Type[] { typeof(float), typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatCos
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("cos", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatCh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ch", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatCeil
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ceil", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatExp
		{
			get
			{
				// One float parameter, like most of the float group; only atan2, log and clamp
				// take more.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("exp", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatExp2
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("exp2", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatFloor
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("floor", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatFrc
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("frc", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatLn
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ln", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatLg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lg", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatLb
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lb", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatLog
		{
			get
			{
				// Two-parameter overload, looked up separately from the one-parameter ln, lg and
				// lb.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("log", new System.Type[] { typeof(float), typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatRound
		{
			get
			{
				// Rebuilt on each read, like the rest of the uncached float members.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("round", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatSign
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sign", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatSin
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sin", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatSh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sh", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatTg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("tg", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatCtg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ctg", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatTh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("th", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatCth
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("cth", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatTrunc
		{
			get
			{
				// Last one-parameter float member; the next property is the only three-parameter
				// lookup in the float group.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("trunc", new System.Type[] { typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction floatClamp
		{
			get
			{
				// Three float parameters; unlike the long and int clamps, this one is not stored,
				// so each read calls create again.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("clamp", new System.Type[] { typeof(float), typeof(float), typeof(float) }));
			}
		}

		[PureFunction]
		public static IMethodFunction longAbs
		{
			get
			{
				// Same name lookup as floatAbs but with long, so it selects a different overload
				// of abs.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("abs", new System.Type[] { typeof(long) }));
			}
		}

		[PureFunction]
		public static IMethodFunction longSign
		{
			get
			{
				// long overload of sign, looked up with a single long parameter type.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sign", new System.Type[] { typeof(long) }));
			}
		}

		[PureFunction]
		public static IMethodFunction longClamp
		{
			get
			{
				// The first read builds and stores the object; later reads return the same
				// reference without calling create.
				if(cachedLongClamp == null)
					cachedLongClamp = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("clamp", new System.Type[] { typeof(long), typeof(long), typeof(long) }));

				return cachedLongClamp;
			}
		}

		[PureFunction]
		public static IMethodFunction intAbs
		{
			get
			{
				// The int group has abs, sign and clamp; only clamp is kept in a field.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("abs", new System.Type[] { typeof(int) }));
			}
		}

		[PureFunction]
		public static IMethodFunction intSign
		{
			get
			{
				// Not cached, unlike intClamp below.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sign", new System.Type[] { typeof(int) }));
			}
		}

		[PureFunction]
		public static IMethodFunction intClamp
		{
			get
			{
				// Same lazy pattern as longClamp, with three int parameters.
				if(cachedIntClamp == null)
					cachedIntClamp = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("clamp", new System.Type[] { typeof(int), typeof(int), typeof(int) }));

				return cachedIntClamp;
			}
		}

		[PureFunction]
		public static IMethodFunction intEq
		{
			get
			{
				// Each comparison takes two int parameters and fills its own field on first use.
				if(cachedIntEq == null)
					cachedIntEq = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("eq", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntEq;
			}
		}

		[PureFunction]
		public static IMethodFunction intNeq
		{
			get
			{
				if(cachedIntNeq == null)
					cachedIntNeq = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("neq", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntNeq;
			}
		}

		[PureFunction]
		public static IMethodFunction intLt
		{
			get
			{
				// Same lazy fill as intEq; cachedIntLt holds the lookup for lt.
				if(cachedIntLt == null)
					cachedIntLt = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lt", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntLt;
			}
		}

		[PureFunction]
		public static IMethodFunction intGt
		{
			get
			{
				if(cachedIntGt== null)
					cachedIntGt = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("gt", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntGt;
			}
		}

		[PureFunction]
		public static IMethodFunction intLte
		{
			get
			{
				// The null test guards the store, so create runs only while the field is still
				// null.
				if(cachedIntLte == null)
					cachedIntLte= (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lte", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntLte;
			}
		}

		[PureFunction]
		public static IMethodFunction intGte
		{
			get
			{
				// Last of the six cached comparisons; the double group that follows has no cached
				// members.
				if(cachedIntGte== null)
					cachedIntGte = (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("gte", new System.Type[] { typeof(int), typeof(int) }));

				return cachedIntGte;
			}
		}



		[PureFunction]
		public static IMethodFunction doubleSqrt
		{
			get
			{
				// The double group mirrors the float group name for name; only the parameter type
				// changes.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sqrt", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleAbs
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("abs", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleArccos
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arccos", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleArcsin
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arcsin", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleArctg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("arctg", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleAtan2
		{
			get
			{
				// Two double parameters, with the same order rule as floatAtan2.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("atan2", new System.Type[] { typeof(double), typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleCos
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("cos", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleCh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ch", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleCeil
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ceil", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleExp
		{
			get
			{
				// Single double parameter; the float overload with the same name is a separate
				// method, reached through floatExp.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("exp", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleExp2
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("exp2", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleFloor
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("floor", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleFrc
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("frc", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleLn
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ln", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleLg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lg", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleLb
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("lb", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleLog
		{
			get
			{
				// Two-parameter double overload of log.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("log", new System.Type[] { typeof(double), typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleRound
		{
			get
			{
				// Each read repeats GetMethod with the name and a one-element type array.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("round", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleSign
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sign", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleSin
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sin", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleSh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("sh", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleTg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("tg", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleCtg
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("ctg", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleTh
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("th", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleCth
		{
			get
			{
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("cth", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleTrunc
		{
			get
			{
				// Last one-parameter double member before the three-parameter clamp.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("trunc", new System.Type[] { typeof(double) }));
			}
		}

		[PureFunction]
		public static IMethodFunction doubleClamp
		{
			get
			{
				// Not cached, so unlike longClamp each read runs the reflection lookup and create
				// again.
				return (IMethodFunction)MemberCache.instance.create(typeof(Math).GetMethod("clamp", new System.Type[] { typeof(double), typeof(double), typeof(double) }));
			}
		}
	}

	/// <summary>
	/// Memoizes closed generic types, so the same definition and argument list yield the Type from
	/// the first MakeGenericType call.
	/// </summary>
	internal static class GenericCache
	{
		/// <summary>
		/// Dictionary key pairing a generic definition with its argument array.
		/// </summary>
		private struct GenericDescriptor
		{
			private System.Type genType;
			private System.Type[] args;
	
			internal GenericDescriptor(System.Type genType, System.Type[] args)
			{
				this.genType = genType;
				// Stores the caller's array reference without copying; if a caller later changes
				// that array, a stored key changes with it.
				this.args = args;
			}
		
			internal bool equals(GenericDescriptor gd)
			{
				// Definitions compare by reference; argument arrays are compared by
				// ArrOps.equalRef.
				return genType == gd.genType && ArrOps.equalRef(args, gd.args);
			}
		
			public override bool Equals(object obj)
			{
				if(obj == null)
					return false;
		
				// Exact runtime type test, so only a boxed GenericDescriptor can be equal.
				if(obj.GetType() != typeof(GenericDescriptor))
					return false;
		
				return equals((GenericDescriptor)obj);
			}
		
			public override int GetHashCode()
			{
				// XOR of all hashes, so argument order does not change it: {int, float} and
				// {float, int} hash alike, and {int, int} hashes to the definition's hash alone,
				// since the two cancel.
				int hc = genType.GetHashCode();
		
				for(int i = 0; i < args.Length; i++)
				{
					hc ^= args[i].GetHashCode();
				}
		
				return hc;
			}
		}
		
		/// <summary>
		/// One static map shared by all callers; entries are added but never removed.
		/// </summary>
		private static Dictionary<GenericDescriptor, System.Type> map =
			new Dictionary<GenericDescriptor, System.Type>();
		
		public static System.Type create(System.Type genType, params System.Type[] args)
		{
			// The key wraps args as passed; with the expanded params form, a new array is built
			// for each call.
			GenericDescriptor gd = new GenericDescriptor(genType, args);
			System.Type result;
		
			// A hit returns the stored Type without calling MakeGenericType.
			if(map.TryGetValue(gd, out result))
			{
				return result;
			}
			else
			{
				// MakeGenericType throws when genType is not a generic definition or the arguments
				// do not fit its parameters; the throw happens before Add, so nothing is stored.
				result = genType.MakeGenericType(args);
				map.Add(gd, result);
			
				return result;
			}
		}
	}
}

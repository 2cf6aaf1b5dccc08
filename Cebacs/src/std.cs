/*
 * Provides static conversion functions between byte, int, long, float and double, each a single C#
 * cast marked with PureFunction and SimpleFunction. Also defines the PureFunction attribute and an
 * assembly attribute that carries a type alias as a name, a namespace and a full type name.
 */
using System;

namespace EvriRa
{
    public static class StdConv
    {
        [PureFunction]
        [SimpleFunction]
        public static float op_Impl_int2float(int a) { return (float)a; }

        [PureFunction]
        [SimpleFunction]
        public static double op_Impl_int2double(int a) { return (double)a; }

        [PureFunction]
        [SimpleFunction]
        public static int op_Impl_byte2int(byte a) { return (int)a; }

        [PureFunction]
        [SimpleFunction]
        public static float op_Impl_byte2float(byte a) { return (float)a; }

        [PureFunction]
        [SimpleFunction]
        public static double op_Impl_byte2double(byte a) { return (double)a; }

        [PureFunction]
        [SimpleFunction]
        public static double op_Impl_float2double(float a) { return (double)a; }

        [PureFunction]
        [SimpleFunction]
        public static long op_Impl_byte2long(byte a) { return (long)a; }

        [PureFunction]
        [SimpleFunction]
        public static long op_Impl_int2long(int a) { return (long)a; }

        /// <summary>
        /// long to double can round in the same way for values beyond 2^53.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double op_Impl_long2double(long a) { return (double)a; }

        [PureFunction]
        [SimpleFunction]
        public static byte op_Expl_int2byte(int a) { return (byte)a; }

        [PureFunction]
        [SimpleFunction]
        public static int op_Expl_float2int(float a) { return (int)a; }

        [PureFunction]
        [SimpleFunction]
        public static byte op_Expl_float2byte(float a) { return (byte)a; }

        [PureFunction]
        [SimpleFunction]
        public static float op_Expl_double2float(double a) { return (float)a; }

        [PureFunction]
        [SimpleFunction]
        public static int op_Expl_double2int(double a) { return (int)a; }

        [PureFunction]
        [SimpleFunction]
        public static byte op_Expl_double2byte(double a) { return (byte)a; }

        [PureFunction]
        [SimpleFunction]
        public static int op_Expl_long2int(long a) { return (int)a; }

        [PureFunction]
        [SimpleFunction]
        public static byte op_Expl_long2byte(long a) { return (byte)a; }

        [PureFunction]
        [SimpleFunction]
        public static long op_Expl_double2long(double a) { return (long)a; }

        [PureFunction]
        [SimpleFunction]
        public static float op_Expl_long2float(long a) { return (float)a; }

        [PureFunction]
        [SimpleFunction]
        public static long op_Expl_float2long(float a) { return (long)a; }
    }

    /// <summary>
    /// Inherited by derived classes and overriding members, and allowed at most once per target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = false, Inherited = true)]
    public class PureFunctionAttribute : Attribute
    {
        public PureFunctionAttribute()
        {
        }
    }

    /// <summary>
    /// Assembly-level and repeatable, so one assembly can carry several of these.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class TypeAliasAttribute : Attribute
	{
		private string nname;
		private string nnamespaceName;

        private string ffullTypeName;

        /// <summary>
        /// Stores the three strings as given, with no check for null or empty values; the setters
        /// below can replace each one later.
        /// </summary>
        public TypeAliasAttribute(string name, string namespaceName, string fullTypeName)
		{
			nname = name;
			nnamespaceName = namespaceName;
            ffullTypeName = fullTypeName;
        }

		public string namespaceName
		{
			get { return nnamespaceName; }
			set { nnamespaceName = value; }
		}

		public string name
		{
			get { return nname; }
			set { nname = value; }
		}

		public string fullTypeName
		{
			get { return ffullTypeName; }
			set { ffullTypeName = value; }
		}
	}
}

/*
 * Supplies scalar math for float, double, long and int, plus int comparisons. The class's name
 * hides System.Math inside namespace EvriRa, which is why every body names System.Math in full.
 * Each float overload widens its argument to double, calls System.Math and casts the result back,
 * so the cast can round the result or turn it into infinity. Every member carries [PureFunction],
 * which MethodFunction's constructor requires before it wraps a method. Overloads share names, so
 * the parameter types choose the version.
 */
using System;

namespace EvriRa
{
    /// <summary>
    /// The standard math functions of EvriRa. Inside namespace EvriRa it stands for System.Math.
    /// Its arithmetic functions return a value of their parameters' type.
    /// </summary>
    public static class Math
    {
        #region float

        //square root
        [PureFunction]
        [SimpleFunction]
        public static float sqrt(float a) { return (float)(System.Math.Sqrt(a)); }

        /// <summary>
        /// System.Math.Abs has a float overload, so no widening happens: abs(-0.5f) is 0.5f.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float abs(float a) { return (float)(System.Math.Abs(a)); }

        /// <summary>
        /// Returns radians in [0, π]; an argument outside [-1, 1] gives NaN rather than an
        /// exception.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float arccos(float a) { return (float)(System.Math.Acos(a)); }

        /// <summary>
        /// Returns radians in [-π/2, π/2]; outside [-1, 1] the result is NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float arcsin(float a) { return (float)(System.Math.Asin(a)); }

        //arctangent
        [PureFunction]
        [SimpleFunction]
        public static float arctg(float a) { return (float)(System.Math.Atan(a)); }

        /// <summary>
        /// The argument is in radians.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float cos(float a) { return (float)(System.Math.Cos(a)); }

        //hyperbolic cosine
        [PureFunction]
        [SimpleFunction]
        public static float ch(float a) { return (float)(System.Math.Cosh(a)); }

        /// <summary>
        /// Rounds toward positive infinity: ceil(-1.5f) is -1.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float ceil(float a) { return (float)(System.Math.Ceiling(a)); }

        /// <summary>
        /// The double result can exceed float's range: exp(100f) is about 2.7e43, which the cast
        /// turns into positive infinity.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float exp(float a) { return (float)(System.Math.Exp(a)); }

        //2 to the power a
        [PureFunction]
        [SimpleFunction]
        public static float exp2(float a) { return (float)(System.Math.Pow(2, a)); }

        /// <summary>
        /// Rounds toward negative infinity: floor(-1.5f) is -2, which frc relies on to keep its
        /// result from going negative.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float floor(float a) { return (float)(System.Math.Floor(a)); }

        //fractional part
        [PureFunction]
        [SimpleFunction]
        public static float frc(float a) { return (float)(a - System.Math.Floor(a)); }

        //natural logarithm
        [PureFunction]
        [SimpleFunction]
        public static float ln(float a) { return (float)(System.Math.Log(a)); }

        //decimal logarithm
        [PureFunction]
        [SimpleFunction]
        public static float lg(float a) { return (float)(System.Math.Log10(a)); }

        //binary logarithm
        [PureFunction]
        [SimpleFunction]
        public static float lb(float a) { return (float)(System.Math.Log2(a)); }

        /// <summary>
        /// System.Math.Round sends a midpoint to its even neighbour: round(2.5f) is 2 and
        /// round(3.5f) is 4.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float round(float a) { return (float)(System.Math.Round(a)); }

        /// <summary>
        /// Gives -1, 0 or 1 as a float; System.Math.Sign throws ArithmeticException for NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float sign(float a) { return (float)(System.Math.Sign(a)); }

        [PureFunction]
        [SimpleFunction]
        public static float sin(float a) { return (float)(System.Math.Sin(a)); }

        //hyperbolic sine
        [PureFunction]
        [SimpleFunction]
        public static float sh(float a) { return (float)(System.Math.Sinh(a)); }

        //tangent
        [PureFunction]
        [SimpleFunction]
        public static float tg(float a) { return (float)(System.Math.Tan(a)); }

        //cotangent
        [PureFunction]
        [SimpleFunction]
        public static float ctg(float a) { return (float)(1 / System.Math.Tan(a)); }

        //hyperbolic tangent
        [PureFunction]
        [SimpleFunction]
        public static float th(float a) { return (float)(System.Math.Tanh(a)); }

        //hyperbolic cotangent
        [PureFunction]
        [SimpleFunction]
        public static float cth(float a) { return (float)(1 / System.Math.Tanh(a)); }

        /// <summary>
        /// Drops the fraction toward zero: trunc(-2.7f) is -2, where floor gives -3.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float trunc(float a) { return (float)(System.Math.Truncate(a)); }

        /// <summary>
        /// The first argument is the y coordinate and the second the x, as in System.Math.Atan2. So
        /// atan2(1, 0) is π/2, and the result lies in [-π, π].
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float atan2(float a, float b) { return (float)System.Math.Atan2(a, b); }

        //logarithm of a to the base b
        [PureFunction]
        [SimpleFunction]
        public static float log(float a, float b) { return (float)System.Math.Log(a, b); }

        /// <summary>
        /// Applies the upper bound first, then the lower, through this class's float Min and Max:
        /// clamp(5, 0, 3) is Min(5, 3) = 3, then Max(3, 0) = 3. If min exceeds max the result is
        /// min, so clamp(1, 4, 2) is 4.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float clamp(float a, float min, float max) { return Max(Min(a, max), min); }

        /// <summary>
        /// System.Math.Max returns NaN when either float is NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float Max(float a, float b) { return System.Math.Max(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static float Min(float a, float b) { return System.Math.Min(a, b); }

        #endregion

        #region double

        /// <summary>
        /// A negative argument gives NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double sqrt(double a) { return System.Math.Sqrt(a); }

        [PureFunction]
        [SimpleFunction]
        public static double abs(double a) { return System.Math.Abs(a); }

        [PureFunction]
        [SimpleFunction]
        public static double arccos(double a) { return System.Math.Acos(a); }

        [PureFunction]
        [SimpleFunction]
        public static double arcsin(double a) { return System.Math.Asin(a); }

        [PureFunction]
        [SimpleFunction]
        public static double arctg(double a) { return System.Math.Atan(a); }

        [PureFunction]
        [SimpleFunction]
        public static double cos(double a) { return System.Math.Cos(a); }

        [PureFunction]
        [SimpleFunction]
        public static double ch(double a) { return System.Math.Cosh(a); }

        [PureFunction]
        [SimpleFunction]
        public static double ceil(double a) { return System.Math.Ceiling(a); }

        [PureFunction]
        [SimpleFunction]
        public static double exp(double a) { return System.Math.Exp(a); }

        /// <summary>
        /// Computed with Pow, so exp2(10) is 1024 and exp2(-1) is 0.5.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double exp2(double a) { return System.Math.Pow(2, a); }

        [PureFunction]
        [SimpleFunction]
        public static double floor(double a) { return System.Math.Floor(a); }

        /// <summary>
        /// Subtracts the floor, so for finite input the result is not negative: frc(-1.25) is -1.25
        /// - (-2) = 0.75.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double frc(double a) { return a - System.Math.Floor(a); }

        [PureFunction]
        [SimpleFunction]
        public static double ln(double a) { return System.Math.Log(a); }

        [PureFunction]
        [SimpleFunction]
        public static double lg(double a) { return System.Math.Log10(a); }

        /// <summary>
        /// Base-2 logarithm: lb(8) is 3, lb(0) is negative infinity and a negative argument gives
        /// NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double lb(double a) { return System.Math.Log2(a); }

        [PureFunction]
        [SimpleFunction]
        public static double round(double a) { return System.Math.Round(a); }

        [PureFunction]
        [SimpleFunction]
        public static double sign(double a) { return System.Math.Sign(a); }

        [PureFunction]
        [SimpleFunction]
        public static double sin(double a) { return System.Math.Sin(a); }

        [PureFunction]
        [SimpleFunction]
        public static double sh(double a) { return System.Math.Sinh(a); }

        [PureFunction]
        [SimpleFunction]
        public static double tg(double a) { return System.Math.Tan(a); }

        /// <summary>
        /// Divides by the tangent in floating point, so ctg(0) is positive infinity instead of
        /// throwing.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double ctg(double a) { return 1 / System.Math.Tan(a); }

        [PureFunction]
        [SimpleFunction]
        public static double th(double a) { return System.Math.Tanh(a); }

        /// <summary>
        /// Likewise, cth(0) is positive infinity, since Tanh(0) is 0.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double cth(double a) { return 1 / System.Math.Tanh(a); }

        [PureFunction]
        [SimpleFunction]
        public static double trunc(double a) { return System.Math.Truncate(a); }

        [PureFunction]
        [SimpleFunction]
        public static double atan2(double a, double b) { return System.Math.Atan2(a, b); }

        /// <summary>
        /// b is the base: log(8, 2) is 3.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double log(double a, double b) { return System.Math.Log(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static double clamp(double a, double min, double max) { return Max(Min(a, max), min); }

        [PureFunction]
        [SimpleFunction]
        public static double Max(double a, double b) { return System.Math.Max(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static double Min(double a, double b) { return System.Math.Min(a, b); }

        /// <summary>
        /// Pow exists only in the double section; the float, long and int sections have no power
        /// function.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double Pow(double a, double b) { return System.Math.Pow(a, b); }

        #endregion

        #region long

        /// <summary>
        /// System.Math.Abs throws OverflowException for long.MinValue, whose magnitude has no long
        /// value.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static long abs(long a) { return System.Math.Abs(a); }

        /// <summary>
        /// System.Math.Sign returns an int of -1, 0 or 1, widened here to long.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static long sign(long a) { return System.Math.Sign(a); }

        [PureFunction]
        [SimpleFunction]
        public static long clamp(long a, long min, long max) { return Max(Min(a, max), min); }

        [PureFunction]
        [SimpleFunction]
        public static long Max(long a, long b) { return System.Math.Max(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static long Min(long a, long b) { return System.Math.Min(a, b); }

        #endregion

        #region int

        /// <summary>
        /// Throws OverflowException for int.MinValue, like the long version.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static int abs(int a) { return System.Math.Abs(a); }

        [PureFunction]
        [SimpleFunction]
        public static int sign(int a) { return System.Math.Sign(a); }

        /// <summary>
        /// Same bound order as the float clamp: clamp(7, 0, 5) is 5, and clamp(1, 4, 2) is 4.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static int clamp(int a, int min, int max) { return Max(Min(a, max), min); }

        [PureFunction]
        [SimpleFunction]
        public static int Max(int a, int b) { return System.Math.Max(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static int Min(int a, int b) { return System.Math.Min(a, b); }

        /// <summary>
        /// Delegates to Max(int, int), so op_Max and Max always agree; op_Min mirrors it with Min.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static int op_Max(int a, int b) { return Max(a, b); }

        [PureFunction]
        [SimpleFunction]
        public static int op_Min(int a, int b) { return Min(a, b); }

        /// <summary>
        /// The comparisons exist only for int and return bool rather than a value of the
        /// parameters' type.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static bool eq(int a, int b) { return a == b; }

        [PureFunction]
        [SimpleFunction]
        public static bool neq(int a, int b) { return a != b; }

        [PureFunction]
        [SimpleFunction]
        public static bool lt(int a, int b) { return a < b; }

        [PureFunction]
        [SimpleFunction]
        public static bool gt(int a, int b) { return a > b; }

        [PureFunction]
        [SimpleFunction]
        public static bool lte(int a, int b) { return a <= b; }

        [PureFunction]
        [SimpleFunction]
        public static bool gte(int a, int b) { return a >= b; }

        #endregion
    }
}

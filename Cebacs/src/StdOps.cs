/*
 * Collects primitive operators for float, double, int, long and bool as static op_ methods with
 * one overload per type, plus a null-tolerant hashCode helper. Every op_ method carries
 * PureFunction and SimpleFunction, and many add algebraic attributes (Associative, Commutative,
 * Distributive, Idempotent, UnitElement) and range attributes (CornerRange, InRange, GenIntRange).
 * Distributive names its partner operator by method-name string, so those strings must track
 * renames of the op_ methods. The attributes only annotate; each body is a single C# expression,
 * so overflow, rounding, NaN and division by zero behave exactly as the built-in operators do.
 */
using System;
using System.Runtime.CompilerServices;

namespace EvriRa {
    public static class StdOps {
        /// <summary>
        /// The unit 0 works on either side, a + 0 = 0 + a = a, and addition distributes over max
        /// and min: 1 + max(2, 5) = 6 = max(3, 6). Float addition rounds, so (a + b) + c can differ
        /// from a + (b + c).
        /// </summary>
        [Associative(false)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, false)]
        [Distributive("op_Min", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0f, ExprSide.Both, true)]
        public static float op_Add(float a, float b) =>
            (a + b);
        
        /// <summary>
        /// Subtraction distributes over max only when the max is the minuend: max(2, 5) - 1 = 4 =
        /// max(1, 4), whereas 1 - max(2, 5) = -4 but max(1 - 2, 1 - 5) = -1. Likewise 0 is a unit
        /// only on the right: a - 0 = a, but 0 - a = -a.
        /// </summary>
        [Distributive("op_Max", ExprSide.Left, false)]
        [Distributive("op_Min", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0f, ExprSide.Right, true)]
        public static float op_Sub(float a, float b) =>
            (a - b);
        
        /// <summary>
        /// Multiplication distributes over both addition and subtraction on either side, 2 * (3 +
        /// 4) = 14 = 2 * 3 + 2 * 4, and 1 is the unit on both sides.
        /// </summary>
        [Associative(false)]
        [Commutative]
        [Distributive("op_Add", ExprSide.Both, false)]
        [Distributive("op_Sub", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1f, ExprSide.Both, true)]
        public static float op_Mul(float a, float b) =>
            (a * b);
        
        /// <summary>
        /// Division distributes only with the sum as dividend: (3 + 5) / 2 = 4 = 3/2 + 5/2, but 2 /
        /// (1 + 1) = 1 while 2/1 + 2/1 = 4. Float division by zero does not throw; it yields an
        /// infinity or NaN.
        /// </summary>
        [Distributive("op_Add", ExprSide.Left, false)]
        [Distributive("op_Sub", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1f, ExprSide.Right, true)]
        public static float op_Div(float a, float b) =>
            (a / b);
        
        /// <summary>
        /// The remainder keeps the sign of a, so -7 % 3 = -1, and a % 0 is NaN instead of an
        /// exception.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float op_Mod(float a, float b) =>
            (a % b);
        
        /// <summary>
        /// Evaluated by Math.Pow in double and narrowed to float. A power distributes over a
        /// product base, (2 * 3)^2 = 36 = 4 * 9, and the exponent 1 leaves a unchanged.
        /// </summary>
        [Distributive("op_Mul", ExprSide.Left, false)]
        [Distributive("op_Div", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1f, ExprSide.Right, true)]
        public static float op_Pow(float a, float b) =>
            (float)Math.Pow(a, b);
        
        /// <summary>
        /// Math.Max returns NaN when either argument is NaN. NegativeInfinity is the identity,
        /// max(a, -inf) = a, and max(a, a) = a; max and min distribute over each other.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Min", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(Single.NegativeInfinity, ExprSide.Both, true)]
        public static float op_Max(float a, float b) =>
            (Math.Max(a, b));
        
        /// <summary>
        /// Mirror of op_Max with PositiveInfinity as identity: min(a, +inf) = a, and a NaN argument
        /// again gives NaN.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(Single.PositiveInfinity, ExprSide.Both, true)]
        public static float op_Min(float a, float b) =>
            (Math.Min(a, b));
        
        /// <summary>
        /// IEEE equality: op_Eq(NaN, NaN) is false, op_Neq(NaN, NaN) is true, and 0f equals -0f.
        /// </summary>
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Eq(float a, float b) =>
            (a == b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Neq(float a, float b) =>
            (a != b);
        
        /// <summary>
        /// Every ordered comparison is false when an operand is NaN, so for NaN op_Gte is not the
        /// negation of op_Lt; this holds for the double overloads too.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gt(float a, float b) =>
            (a > b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lt(float a, float b) =>
            (a < b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gte(float a, float b) =>
            (a >= b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lte(float a, float b) =>
            (a <= b);
        
        /// <summary>
        /// Only flips the sign, so op_Neg(0f) is -0f, which op_Eq still treats as equal to 0f.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static float op_Neg(float a) =>
            (-a);
        
        /// <summary>
        /// The double overloads mirror the float ones attribute for attribute, with Double
        /// infinities and 0d/1d as units and all arithmetic done in double.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Min", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(Double.NegativeInfinity, ExprSide.Both, true)]
        public static double op_Max(double a, double b) =>
            (Math.Max(a, b));
        
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(Double.PositiveInfinity, ExprSide.Both, true)]
        public static double op_Min(double a, double b) =>
            (Math.Min(a, b));
        
        [Associative(false)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, false)]
        [Distributive("op_Min", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0d, ExprSide.Both, true)]
        public static double op_Add(double a, double b) =>
            (a + b);
        
        [Distributive("op_Max", ExprSide.Left, false)]
        [Distributive("op_Min", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0d, ExprSide.Right, true)]
        public static double op_Sub(double a, double b) =>
            (a - b);
        
        [Associative(false)]
        [Commutative]
        [Distributive("op_Add", ExprSide.Both, false)]
        [Distributive("op_Sub", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1d, ExprSide.Both, true)]
        public static double op_Mul(double a, double b) =>
            (a * b);
        
        [Distributive("op_Add", ExprSide.Left, false)]
        [Distributive("op_Sub", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1d, ExprSide.Right, true)]
        public static double op_Div(double a, double b) =>
            (a / b);
        
        /// <summary>
        /// Same sign rule as the float remainder: -7.0 % 3.0 = -1.0, and a % 0.0 is NaN.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static double op_Mod(double a, double b) =>
            (a % b);
        
        /// <summary>
        /// No narrowing here; a negative base with a fractional exponent gives NaN, e.g.
        /// Math.Pow(-8, 0.5).
        /// </summary>
        [Distributive("op_Mul", ExprSide.Left, false)]
        [Distributive("op_Div", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(1d, ExprSide.Right, true)]
        public static double op_Pow(double a, double b) =>
            Math.Pow(a, b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Eq(double a, double b) =>
            (a == b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Neq(double a, double b) =>
            (a != b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gt(double a, double b) =>
            (a > b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lt(double a, double b) =>
            (a < b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gte(double a, double b) =>
            (a >= b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lte(double a, double b) =>
            (a <= b);
        
        [PureFunction]
        [SimpleFunction]
        public static double op_Neg(double a) =>
            (-a);
        
        /// <summary>
        /// Unlike the float overloads, Associative carries true here, matching exact integer
        /// addition. Overflow follows the compilation context; unchecked, Int32.MaxValue + 1 wraps
        /// to Int32.MinValue.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, false)]
        [Distributive("op_Min", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(0, ExprSide.Both, true)]
        public static int op_Add(int a, int b) =>
            (a + b);
        
        /// <summary>
        /// Same distribution and right-unit pattern as float subtraction, with integer wrap-around
        /// when unchecked: Int32.MinValue - 1 becomes Int32.MaxValue.
        /// </summary>
        [Distributive("op_Max", ExprSide.Left, false)]
        [Distributive("op_Min", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(0, ExprSide.Right, true)]
        public static int op_Sub(int a, int b) =>
            (a - b);
        
        /// <summary>
        /// Unchecked multiplication wraps modulo 2^32, so op_Mul(65536, 65536) returns 0.
        /// </summary>
        [Associative(false)]
        [Commutative]
        [Distributive("op_Add", ExprSide.Both, false)]
        [Distributive("op_Sub", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Both, true)]
        public static int op_Mul(int a, int b) =>
            (a * b);
        
        /// <summary>
        /// Truncates toward zero, -7 / 2 = -3, and b = 0 throws DivideByZeroException. No
        /// Distributive attributes appear here, and truncation does break distribution: (1 + 1) / 2
        /// = 1 but 1/2 + 1/2 = 0.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Right, true)]
        public static int op_Div(int a, int b) =>
            (a / b);
        
        /// <summary>
        /// The result takes the sign of a, -7 % 3 = -1, and b = 0 throws DivideByZeroException.
        /// </summary>
        [InRange]
        [PureFunction]
        [SimpleFunction]
        public static int op_Mod(int a, [GenIntRange(0)] int b) =>
            (a % b);
        
        /// <summary>
        /// Computed in double and cast back, so fractional powers truncate toward zero: op_Pow(2,
        /// -1) = (int)0.5 = 0. Only distribution over op_Mul is declared, e.g. (2 * 3)^2 = 36 = 4 *
        /// 9.
        /// </summary>
        [Distributive("op_Mul", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Right, true)]
        public static int op_Pow(int a, int b) =>
            (int)Math.Pow(a, b);
        
        /// <summary>
        /// Int32.MinValue is the identity, max(a, Int32.MinValue) = a for every a; both parameters
        /// carry GenIntRange with that same value.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Min", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [InRange]
        [UnitElement(Int32.MinValue, ExprSide.Both, true)]
        public static int op_Max([GenIntRange(Int32.MinValue)] int a, [GenIntRange(Int32.MinValue)] int b) =>
            (Math.Max(a, b));
        
        /// <summary>
        /// Int32.MaxValue is the identity, min(a, Int32.MaxValue) = a for every a, and it is also
        /// the GenIntRange value on both parameters.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [InRange]
        [UnitElement(Int32.MaxValue, ExprSide.Both, true)]
        public static int op_Min([GenIntRange(Int32.MaxValue)] int a, [GenIntRange(Int32.MaxValue)] int b) =>
            (Math.Min(a, b));
        
        /// <summary>
        /// C# masks an int shift count to its low five bits, so op_Shl(1, 33) = 2 and a negative b
        /// still shifts. Shifting distributes over a sum being shifted: (1 + 2) &lt;&lt; 2 = 12 = 4
        /// + 8.
        /// </summary>
        [Distributive("op_Add", ExprSide.Left, false)]
        [Distributive("op_Sub", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Right, true)]
        public static int op_Shl(int a, int b) =>
            (a << b);
        
        /// <summary>
        /// Arithmetic shift that copies the sign bit: op_Shr(-8, 1) = -4 and op_Shr(-1, 5) = -1;
        /// the count is masked as in op_Shl.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Right, true)]
        public static int op_Shr(int a, int b) =>
            (a >> b);
        
        /// <summary>
        /// Delegates to Span1D.create with a as start and b as the inclusive end, so op_Span(2, 5)
        /// spans 2 through 5.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static IPureFunction<int, int> op_Span(int a, int b) =>
            Span1D.create(a, b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Eq(int a, int b) =>
            (a == b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Neq(int a, int b) =>
            (a != b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gt(int a, int b) =>
            (a > b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lt(int a, int b) =>
            (a < b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gte(int a, int b) =>
            (a >= b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lte(int a, int b) =>
            (a <= b);
        
        /// <summary>
        /// -1 has every bit set, so a &amp; -1 = a. And distributes over Or and Xor: 6 &amp; (3 ^
        /// 5) = 6 &amp; 6 = 6, and (6 &amp; 3) ^ (6 &amp; 5) = 2 ^ 4 = 6.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Or", ExprSide.Both, true)]
        [Distributive("op_Xor", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(-1, ExprSide.Both, true)]
        public static int op_And(int a, int b) =>
            (a & b);
        
        /// <summary>
        /// Or distributes over And, 1 | (2 &amp; 3) = 3 = (1 | 2) &amp; (1 | 3), but not over Xor:
        /// 1 | (1 ^ 1) = 1 while (1 | 1) ^ (1 | 1) = 0.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_And", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Both, true)]
        public static int op_Or(int a, int b) =>
            (a | b);
        
        /// <summary>
        /// 0 is the identity, yet Xor is not idempotent, since a ^ a = 0; every value is its own
        /// inverse.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Both, true)]
        public static int op_Xor(int a, int b) =>
            (a ^ b);
        
        /// <summary>
        /// In two's complement ~a equals -a - 1, e.g. ~5 = -6 and ~-1 = 0.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static int op_BitNeg(int a) =>
            (~a);
        
        /// <summary>
        /// Unchecked, -Int32.MinValue stays Int32.MinValue, the one int with no positive
        /// counterpart.
        /// </summary>
        [CornerRange]
        [PureFunction]
        [SimpleFunction]
        public static int op_Neg(int a) =>
            (-a);
        
        /// <summary>
        /// The long overloads repeat the int ones attribute for attribute, with Int64 bounds as
        /// Max/Min units, wrap-around modulo 2^64 when unchecked and an int shift count.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, false)]
        [Distributive("op_Min", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(0, ExprSide.Both, true)]
        public static long op_Add(long a, long b) =>
            (a + b);
        
        [Distributive("op_Max", ExprSide.Left, false)]
        [Distributive("op_Min", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(0, ExprSide.Right, true)]
        public static long op_Sub(long a, long b) =>
            (a - b);
        
        [Associative(false)]
        [Commutative]
        [Distributive("op_Add", ExprSide.Both, false)]
        [Distributive("op_Sub", ExprSide.Both, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Both, true)]
        public static long op_Mul(long a, long b) =>
            (a * b);
        
        /// <summary>
        /// As with int, truncates toward zero and throws DivideByZeroException for b = 0.
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Right, true)]
        public static long op_Div(long a, long b) =>
            (a / b);
        
        [InRange]
        [PureFunction]
        [SimpleFunction]
        public static long op_Mod(long a, [GenIntRange(0)] long b) =>
            (a % b);
        
        /// <summary>
        /// The power is computed in double, which is exact only up to 2^53: 3^35 is odd and above
        /// 2^53, so op_Pow(3, 35) cannot return it exactly.
        /// </summary>
        [Distributive("op_Mul", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [UnitElement(1, ExprSide.Right, true)]
        public static long op_Pow(long a, long b) =>
            (long)Math.Pow(a, b);
        
        [Associative(true)]
        [Commutative]
        [Distributive("op_Min", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [InRange]
        [UnitElement(Int64.MinValue, ExprSide.Both, true)]
        public static long op_Max([GenIntRange(Int32.MinValue)] long a, [GenIntRange(Int32.MinValue)] long b) =>
            (Math.Max(a, b));
        
        [Associative(true)]
        [Commutative]
        [Distributive("op_Max", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [CornerRange]
        [InRange]
        [UnitElement(Int64.MaxValue, ExprSide.Both, true)]
        public static long op_Min([GenIntRange(Int32.MaxValue)] long a, [GenIntRange(Int32.MaxValue)] long b) =>
            (Math.Min(a, b));
        
        /// <summary>
        /// For long the shift count is masked to its low six bits, so op_Shl(1L, 65) = 2.
        /// </summary>
        [Distributive("op_Add", ExprSide.Left, false)]
        [Distributive("op_Sub", ExprSide.Left, false)]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Right, true)]
        public static long op_Shl(long a, int b) =>
            (a << b);
        
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Right, true)]
        public static long op_Shr(long a, int b) =>
            (a >> b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Eq(long a, long b) =>
            (a == b);
        
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Neq(long a, long b) =>
            (a != b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gt(long a, long b) =>
            (a > b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lt(long a, long b) =>
            (a < b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gte(long a, long b) =>
            (a >= b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lte(long a, long b) =>
            (a <= b);
        
        [Associative(true)]
        [Commutative]
        [Distributive("op_Or", ExprSide.Both, true)]
        [Distributive("op_Xor", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(-1, ExprSide.Both, true)]
        public static long op_And(long a, long b) =>
            (a & b);
        
        [Associative(true)]
        [Commutative]
        [Distributive("op_And", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Both, true)]
        public static long op_Or(long a, long b) =>
            (a | b);
        
        [Associative(true)]
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(0, ExprSide.Both, true)]
        public static long op_Xor(long a, long b) =>
            (a ^ b);
        
        [PureFunction]
        [SimpleFunction]
        public static long op_BitNeg(long a) =>
            (~a);
        
        [CornerRange]
        [PureFunction]
        [SimpleFunction]
        public static long op_Neg(long a) =>
            (-a);
        
        /// <summary>
        /// Both operands are evaluated before the call, so there is no short-circuit as with
        /// &amp;&amp;; a ? b : false matches a &amp;&amp; b on values, and true is the identity.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_Or", ExprSide.Both, true)]
        [Distributive("op_Xor", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(true, ExprSide.Both, true)]
        public static bool op_And(bool a, bool b) =>
            (a ? b : false);
        
        /// <summary>
        /// a ? true : b matches a || b on values, with false as identity; Or and And distribute
        /// over each other.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [Distributive("op_And", ExprSide.Both, true)]
        [Idempotent]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(false, ExprSide.Both, true)]
        public static bool op_Or(bool a, bool b) =>
            (a ? true : b);
        
        /// <summary>
        /// Same truth table as op_Neq: true when exactly one operand is true.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(false, ExprSide.Both, true)]
        public static bool op_Xor(bool a, bool b) =>
            (a != b);
        
        /// <summary>
        /// Bool equality is associative: (a == b) == c matches a == (b == c) for all eight inputs,
        /// e.g. false, false, false gives false both ways.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        public static bool op_Eq(bool a, bool b) =>
            (a == b);
        
        /// <summary>
        /// false is the identity, a != false = a, and the operator is associative just like op_Xor.
        /// </summary>
        [Associative(true)]
        [Commutative]
        [PureFunction]
        [SimpleFunction]
        [UnitElement(false, ExprSide.Both, true)]
        public static bool op_Neq(bool a, bool b) =>
            (a != b);
        
        /// <summary>
        /// Orders false below true: op_Lt is true only for (false, true) and op_Gt only for (true,
        /// false).
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lt(bool a, bool b) =>
            (a ? false : b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gt(bool a, bool b) =>
            (a && !b);
        
        /// <summary>
        /// op_Lte is logical implication, false only for (true, false); op_Gte is the reverse
        /// implication, false only for (false, true).
        /// </summary>
        [PureFunction]
        [SimpleFunction]
        public static bool op_Lte(bool a, bool b) =>
            (a ? b : true);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Gte(bool a, bool b) =>
            (a || !b);
        
        [PureFunction]
        [SimpleFunction]
        public static bool op_Bang(bool a) =>
            (!a);
        
        /// <summary>
        /// Null-tolerant hash: null maps to 0 and any other object to its own GetHashCode; unlike
        /// the op_ methods it carries no attributes.
        /// </summary>
        public static int hashCode(object o) {
            return o == null ? 0 : o.GetHashCode();
        }
    }
}

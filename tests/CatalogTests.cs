/*
 * Checks the catalog of built-in operator, conversion, domain and math member functions by
 * evaluating each one on fixed arguments and comparing the result with an expected value. Each
 * case is packed by row or mrow into an object array of function, expected value and argument
 * array. evaluatesTo or the math loop then unpacks it, calls eval and asserts. Exact cases compare
 * boxed values with Equals, so the expected value must have the same runtime type as the result.
 * The math cases instead compare within an absolute tolerance after widening to double.
 */
using System;
using Xunit;

namespace EvriRa.Tests
{
    public class CatalogTests
    {
        /// <summary>
        /// Packs one case in the layout evaluatesTo reads: index 0 holds the function, index 1 the
        /// expected value and index 2 the argument array gathered by params. This order must stay
        /// in step with the indexes used in evaluatesTo.
        /// </summary>
        static object[] row(IMethodFunction f, object expected, params object[] args)
        {
            return new object[] { f, expected, args };
        }

        static void evaluatesTo(object[][] rows)
        {
            foreach (object[] r in rows)
            {
                IMethodFunction f = (IMethodFunction)r[0];
                object actual = f.eval((object[])r[2]);
                // Equals on boxed values also compares types, so an expected 3 (int) never matches
                // a result 3L (long), and the literal suffixes in the rows are part of each
                // expectation. The message names the reflected method so a failing row can be
                // found.
                Assert.True(r[1].Equals(actual), f.method.Name + " gave " + actual);
            }
        }

        [Fact]
        public void StandardOperators()
        {
            // Most binary rows use 7 and 2: 7 % 2 = 1, 7 << 2 = 28, 7 >> 1 = 3, and integer 7 / 2
            // = 3 while float gives 3.5. The bitwise rows use 6 (110) and 3 (011), giving and 2,
            // or 7 and xor 5, and bitwise negation of 0 is -1. The long shift rows pass the shift
            // count as an int, not a long. For bool, the ordering rows expect false below true.
            evaluatesTo(new[] {
                row(StdMembers.floatAdd, 9f, 7f, 2f), row(StdMembers.floatSub, 5f, 7f, 2f), row(StdMembers.floatMul, 14f, 7f, 2f),
                row(StdMembers.floatDiv, 3.5f, 7f, 2f), row(StdMembers.floatMin, 2f, 7f, 2f), row(StdMembers.floatMax, 7f, 7f, 2f),
                row(StdMembers.floatMod, 1f, 7f, 2f), row(StdMembers.floatPow, 49f, 7f, 2f), row(StdMembers.floatEq, true, 2f, 2f),
                row(StdMembers.floatNeq, false, 2f, 2f), row(StdMembers.floatLt, true, 2f, 7f), row(StdMembers.floatGt, false, 2f, 7f),
                row(StdMembers.floatLte, true, 7f, 7f), row(StdMembers.floatGte, false, 2f, 7f), row(StdMembers.floatNeg, -7f, 7f),

                row(StdMembers.intAdd, 9, 7, 2), row(StdMembers.intSub, 5, 7, 2), row(StdMembers.intMul, 14, 7, 2),
                row(StdMembers.intDiv, 3, 7, 2), row(StdMembers.intMod, 1, 7, 2), row(StdMembers.intMax, 7, 7, 2),
                row(StdMembers.intMin, 2, 7, 2), row(StdMembers.intShl, 28, 7, 2), row(StdMembers.intShr, 3, 7, 1),
                row(StdMembers.intSpan, Span1D.create(2, 5), 2, 5), row(StdMembers.intBitAnd, 2, 6, 3), row(StdMembers.intBitOr, 7, 6, 3),
                row(StdMembers.intBitXor, 5, 6, 3), row(StdMembers.intEq, true, 2, 2), row(StdMembers.intNeq, false, 2, 2),
                row(StdMembers.intLt, true, 2, 7), row(StdMembers.intGt, false, 2, 7), row(StdMembers.intLte, true, 7, 7),
                row(StdMembers.intGte, false, 2, 7), row(StdMembers.intBitNeg, -1, 0), row(StdMembers.intNeg, -7, 7),

                row(StdMembers.boolAnd, false, true, false), row(StdMembers.boolOr, true, true, false), row(StdMembers.boolXor, false, true, true),
                row(StdMembers.boolEq, true, false, false), row(StdMembers.boolNeq, true, true, false), row(StdMembers.boolLt, true, false, true),
                row(StdMembers.boolGt, true, true, false), row(StdMembers.boolLte, false, true, false), row(StdMembers.boolGte, false, false, true),
                row(StdMembers.boolNeg, false, true),

                row(StdMembers.doubleAdd, 9.0, 7.0, 2.0), row(StdMembers.doubleSub, 5.0, 7.0, 2.0), row(StdMembers.doubleMul, 14.0, 7.0, 2.0),
                row(StdMembers.doubleDiv, 3.5, 7.0, 2.0), row(StdMembers.doubleMin, 2.0, 7.0, 2.0), row(StdMembers.doubleMax, 7.0, 7.0, 2.0),
                row(StdMembers.doubleMod, 1.0, 7.0, 2.0), row(StdMembers.doublePow, 49.0, 7.0, 2.0), row(StdMembers.doubleEq, true, 2.0, 2.0),
                row(StdMembers.doubleNeq, false, 2.0, 2.0), row(StdMembers.doubleLt, true, 2.0, 7.0), row(StdMembers.doubleGt, false, 2.0, 7.0),
                row(StdMembers.doubleLte, true, 7.0, 7.0), row(StdMembers.doubleGte, false, 2.0, 7.0), row(StdMembers.doubleNeg, -7.0, 7.0),

                row(StdMembers.longAdd, 9L, 7L, 2L), row(StdMembers.longSub, 5L, 7L, 2L), row(StdMembers.longMul, 14L, 7L, 2L),
                row(StdMembers.longDiv, 3L, 7L, 2L), row(StdMembers.longMod, 1L, 7L, 2L), row(StdMembers.longMax, 7L, 7L, 2L),
                row(StdMembers.longMin, 2L, 7L, 2L), row(StdMembers.longShl, 28L, 7L, 2), row(StdMembers.longShr, 3L, 7L, 1),
                row(StdMembers.longBitAnd, 2L, 6L, 3L), row(StdMembers.longBitOr, 7L, 6L, 3L), row(StdMembers.longBitXor, 5L, 6L, 3L),
                row(StdMembers.longEq, true, 2L, 2L), row(StdMembers.longNeq, false, 2L, 2L), row(StdMembers.longLt, true, 2L, 7L),
                row(StdMembers.longGt, false, 2L, 7L), row(StdMembers.longLte, true, 7L, 7L), row(StdMembers.longGte, false, 2L, 7L),
                row(StdMembers.longBitNeg, -1L, 0L), row(StdMembers.longNeg, -7L, 7L),
            });
        }

        [Fact]
        public void StandardConversions()
        {
            // Narrowing rows expect wraparound, not saturation: 300 keeps its low 8 bits, 300 -
            // 256 = 44, and for long to int 5000000000 - 4294967296 = 705032704. Floating to
            // integer rows expect truncation, so 2.7 gives 2 for byte, int and long.
            evaluatesTo(new[] {
                row(StdMembers.int2float, 3f, 3), row(StdMembers.int2double, 3.0, 3), row(StdMembers.int2long, 3L, 3),
                row(StdMembers.long2double, 3.0, 3L), row(StdMembers.byte2int, 200, (byte)200), row(StdMembers.byte2long, 200L, (byte)200),
                row(StdMembers.byte2float, 200f, (byte)200), row(StdMembers.byte2double, 200.0, (byte)200), row(StdMembers.float2double, 1.5, 1.5f),
                row(StdMembers.int2byte, (byte)44, 300), row(StdMembers.long2byte, (byte)44, 300L), row(StdMembers.long2int, 705032704, 5000000000L),
                row(StdMembers.long2float, 3f, 3L), row(StdMembers.float2int, 2, 2.7f), row(StdMembers.float2byte, (byte)2, 2.7f),
                row(StdMembers.float2long, 2L, 2.7f), row(StdMembers.double2float, 1.5f, 1.5), row(StdMembers.double2long, 2L, 2.7),
                row(StdMembers.double2int, 2, 2.7), row(StdMembers.double2byte, (byte)2, 2.7),
            });
        }

        [Fact]
        public void DomainMembers()
        {
            // The span 2..9 has 8 elements, so its index domain dom is 0..7 (Span1D.create(8)).
            // rid maps 2..9 onto itself, and trueInvert maps the values 2..9 back to positions
            // 0..7.
            IPureFunction<int, int> span = Span1D.create(2, 9);

            // first, last and clamp take the element type as their argument. clamp of 15 into 2..9
            // returns the upper end 9, and range of a span is the span itself.
            evaluatesTo(new[] {
                row(StdMembers.card, 8, span), row(StdMembers.first(typeof(int)), 2, span), row(StdMembers.last(typeof(int)), 9, span),
                row(StdMembers.clamp(typeof(int)), 9, span, 15), row(StdMembers.dom(typeof(int), typeof(int)), Span1D.create(8), span),
                row(StdMembers.range(typeof(int)), span, span), row(StdMembers.rid(typeof(int)), SpanSpan1D.create(2, 9, 2, 9), span),
                row(StdMembers.trueInvert(typeof(int), typeof(int)), SpanSpan1D.create(2, 9, 0, 7), span),
            });
            Assert.True(MemberOps.isProperty(StdMembers.pseudoInvert));
            // clamp needs an element type and rejects null with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => StdMembers.clamp(null));
        }

        /// <summary>
        /// Same layout as row, but the expected value is a double because the math cases compare
        /// numerically with a tolerance instead of by Equals.
        /// </summary>
        static object[] mrow(IMethodFunction f, double expected, params object[] args)
        {
            return new object[] { f, expected, args };
        }

        [Fact]
        public void MathFunctions()
        {
            foreach (string type in new[] { "float", "double" })
            {
                // Converts a test value to the type under test, so the float pass feeds float
                // arguments.
                Func<double, object> v = x => type == "float" ? (object)(float)x : x;
                // Finds the catalog entry by reflection on a static property of MathMembers whose
                // name is the type name joined to the function name, such as floatSqrt or
                // doubleSqrt.
                Func<string, IMethodFunction> fn = name => (IMethodFunction)typeof(MathMembers).GetProperty(type + name).GetValue(null);
                // Worked values: Frc(-1.25) expects 0.75, the distance above the floor -2, while
                // Trunc(-2.7) goes toward zero to -2. Log(8, 2) is 3, with the base as second
                // argument. Clamp(5, 0, 3) gives the upper bound 3.
                object[][] rows = {
                    mrow(fn("Sqrt"), 4, v(16)), mrow(fn("Abs"), 2.5, v(-2.5)), mrow(fn("Arccos"), 0, v(1)),
                    mrow(fn("Arcsin"), System.Math.PI / 2, v(1)), mrow(fn("Arctg"), System.Math.PI / 4, v(1)),
                    mrow(fn("Atan2"), System.Math.PI / 4, v(1), v(1)), mrow(fn("Cos"), 1, v(0)), mrow(fn("Ch"), 1.5430806, v(1)),
                    mrow(fn("Ceil"), 2, v(1.2)), mrow(fn("Exp"), System.Math.E, v(1)), mrow(fn("Exp2"), 8, v(3)),
                    mrow(fn("Floor"), 1, v(1.8)), mrow(fn("Frc"), 0.75, v(-1.25)), mrow(fn("Ln"), 1, v(System.Math.E)),
                    mrow(fn("Lg"), 2, v(100)), mrow(fn("Lb"), 3, v(8)), mrow(fn("Log"), 3, v(8), v(2)), mrow(fn("Round"), 2, v(2.4)),
                    mrow(fn("Sign"), -1, v(-3)), mrow(fn("Sin"), 1, v(System.Math.PI / 2)), mrow(fn("Sh"), 1.1752012, v(1)),
                    mrow(fn("Tg"), 1, v(System.Math.PI / 4)), mrow(fn("Ctg"), 1, v(System.Math.PI / 4)), mrow(fn("Th"), 0.7615942, v(1)),
                    mrow(fn("Cth"), 1.3130353, v(1)), mrow(fn("Trunc"), -2, v(-2.7)), mrow(fn("Clamp"), 3, v(5), v(0), v(3)),
                };
                foreach (object[] r in rows)
                {
                    IMethodFunction f = (IMethodFunction)r[0];
                    object actual = f.eval((object[])r[2]);
                    // The result must keep the argument type exactly, so a float function
                    // returning a double fails here even when its value is right.
                    Assert.IsType(v(0).GetType(), actual);
                    // Compares by absolute difference under 1e-5 after widening the result to
                    // double, which lets the float pass match expected values written as doubles.
                    Assert.True(System.Math.Abs((double)r[1] - Convert.ToDouble(actual)) < 1e-5, f.method.Name + " gave " + actual);
                }
            }
            // The integer and long math members have exact results, so they go through
            // evaluatesTo. Clamp takes the value first, then the lower and upper bounds, so -5
            // clamps to 0 and 5 clamps to 3.
            evaluatesTo(new[] {
                row(MathMembers.longAbs, 4L, -4L), row(MathMembers.longSign, -1L, -4L), row(MathMembers.longClamp, 0L, -5L, 0L, 3L),
                row(MathMembers.intAbs, 4, -4), row(MathMembers.intSign, -1, -4), row(MathMembers.intClamp, 3, 5, 0, 3),
                row(MathMembers.intEq, true, 2, 2), row(MathMembers.intNeq, false, 2, 2), row(MathMembers.intLt, true, 2, 7),
                row(MathMembers.intGt, false, 2, 7), row(MathMembers.intLte, true, 7, 7), row(MathMembers.intGte, false, 2, 7),
            });
        }
    }
}

/*
 * Hands out IMethodFunction objects for a fixed set of standard operations. Each getter finds a
 * reflection member, passes it to MemberCache.instance.create and casts the result. Properties of
 * the non-generic IPureFunction and of its one- and two-parameter generic forms are reached
 * through GenericCache.create with caller-supplied type arguments. Arithmetic, comparison and
 * bitwise operators come from StdOps and conversions from StdConv, each picked by name plus a
 * parameter-type list. Most getters repeat the lookup on every read, while the int and long add,
 * sub, mul, div, mod, max, min and neg getters keep their first result in a private static field;
 * no call order is required.
 */
using System;
using System.Reflection;

namespace EvriRa
{
    /// <summary>
    /// Static holder with no constructor work. The cache fields start null and fill on demand, so
    /// any member can be read first and in any order.
    /// </summary>
    public static class StdMembers
    {
        /// <summary>
        /// Reads pseudoInvert from the non-generic IPureFunction, so no type argument is needed.
        /// The PropertyInfo itself, not a property value, is what goes to create. The cast throws
        /// InvalidCastException if create returns an object that is not an IMethodFunction, and
        /// passes a null through unchanged.
        /// </summary>
        public static IMethodFunction pseudoInvert
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(IPureFunction).GetProperty("pseudoInvert"));
            }
        }

        /// <summary>
        /// The range property lives on the generic IPureFunction&lt;&gt;, so tr must first close
        /// that interface through GenericCache.create. A null tr is rejected with
        /// ArgumentNullException before GenericCache.create or any reflection lookup runs. Example:
        /// range(typeof(int)) looks up range on the type GenericCache.create returns for
        /// IPureFunction&lt;&gt; with the single argument int.
        /// </summary>
        public static IMethodFunction range(Type tr)
        {
            if (tr == null)
                throw new ArgumentNullException();
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<>), new Type[] { tr }).GetProperty("range"));
        }

        /// <summary>
        /// Follows the same path as range but reads the rid property. The guard means a null type
        /// argument never reaches GenericCache.create.
        /// </summary>
        public static IMethodFunction rid(Type tr)
        {
            if (tr == null)
                throw new ArgumentNullException();
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<>), new Type[] { tr }).GetProperty("rid"));
        }

        /// <summary>
        /// Closes the two-parameter IPureFunction&lt;,&gt; with tr first and ta second. Array
        /// position decides which generic parameter each type fills, so trueInvert(a, b) and
        /// trueInvert(b, a) look on different types. If either argument is null, the method throws
        /// before anything is built.
        /// </summary>
        public static IMethodFunction trueInvert(Type tr, Type ta)
        {
            if (tr == null || ta == null)
                throw new ArgumentNullException();
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<,>), new Type[] { tr, ta }).GetProperty("trueInvert"));
        }

        /// <summary>
        /// Like pseudoInvert, this reads from the non-generic IPureFunction and calls create again
        /// on every read, since no field holds the result.
        /// </summary>
        public static IMethodFunction card
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(IPureFunction).GetProperty("card"));
            }
        }

        /// <summary>
        /// Uses the same two-argument closing as trueInvert, with the same tr-then-ta order, and
        /// reads the dom property from the resulting type.
        /// </summary>
        public static IMethodFunction dom(Type tr, Type ta)
        {
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<,>), new Type[] { tr, ta }).GetProperty("dom"));
        }

        /// <summary>
        /// Reads the first property of IPureFunction&lt;&gt; closed over tr. The last getter
        /// further down follows the identical path for its own property.
        /// </summary>
        public static IMethodFunction first(Type tr)
        {
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<>), new Type[] { tr }).GetProperty("first"));
        }

        /// <summary>
        /// Unlike its neighbours, this finds a method rather than a property. GetMethod chooses the
        /// clamp overload with a single parameter matching tr, so tr = int selects clamp(int) over
        /// overloads with other parameter lists. The null check comes first because tr is needed
        /// both as the type argument and inside the parameter-type array.
        /// </summary>
        public static IMethodFunction clamp(Type tr)
        {
            if (tr == null)
                throw new ArgumentNullException();
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<>), new Type[] { tr }).GetMethod("clamp", new Type[] { tr }));
        }

        /// <summary>
        /// Same lookup shape as first, keyed on the last property of the interface closed over tr.
        /// </summary>
        public static IMethodFunction last(Type tr)
        {
            return (IMethodFunction) MemberCache.instance.create(GenericCache.create(typeof(IPureFunction<>), new Type[] { tr }).GetProperty("last"));
        }

        /// <summary>
        /// Starts the float group. Each getter asks StdOps for the named operator whose two
        /// parameters are float, so a shared name such as op_Add resolves to a different overload
        /// than in the int, long and double groups below. No float getter caches, so every read
        /// runs GetMethod and create again.
        /// </summary>
        public static IMethodFunction floatAdd
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Add", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatSub
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Sub", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// The parameter-type array is what separates this float op_Mul from the int, long and
        /// double entries with the same name. Changing the array changes which StdOps method is
        /// wrapped.
        /// </summary>
        public static IMethodFunction floatMul
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mul", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatDiv
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Div", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// Min and max are looked up as named StdOps operators in the same way as the arithmetic
        /// ones. They are not composed from comparisons here.
        /// </summary>
        public static IMethodFunction floatMin
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Min", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatMax
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Max", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// Like the other float operators, this looks up op_Mod by name with the float pair. How
        /// the remainder is computed is left to the StdOps method found.
        /// </summary>
        public static IMethodFunction floatMod
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mod", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatPow
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Pow", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// Comparisons are reached by name in the same way as arithmetic. Whatever return type
        /// StdOps declares for op_Eq is not inspected; only the wrapped IMethodFunction is
        /// returned.
        /// </summary>
        public static IMethodFunction floatEq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Eq", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatNeq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neq", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatLt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lt", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatGt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gt", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// The Lte and Gte names map to op_Lte and op_Gte on StdOps. As in the other type groups,
        /// they are not derived from op_Lt or op_Gt.
        /// </summary>
        public static IMethodFunction floatLte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lte", new Type[] { typeof(float), typeof(float) }));
            }
        }

        public static IMethodFunction floatGte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gte", new Type[] { typeof(float), typeof(float) }));
            }
        }

        /// <summary>
        /// This is the unary case: the one-element type array selects the op_Neg taking a single
        /// float, separate from any two-parameter overload of another name.
        /// </summary>
        public static IMethodFunction floatNeg
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neg", new Type[] { typeof(float) }));
            }
        }

        /// <summary>
        /// Holds the int add function once intAdd has been read. It starts null and only the intAdd
        /// getter writes it.
        /// </summary>
        private static IMethodFunction cachedIntAdd = null;

        public static IMethodFunction intAdd
        {
            get
            {
                // If the field is set, it is returned. Otherwise the assignment stores create's
                // result and also yields it, so the first read returns the same object that later
                // reads get. If create returned null, the field would stay null and the next read
                // would repeat the lookup.
                return cachedIntAdd != null ? cachedIntAdd : cachedIntAdd = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Add", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intSub. It follows the same fill-on-first-read rule as cachedIntAdd.
        /// </summary>
        private static IMethodFunction cachedIntSub = null;

        public static IMethodFunction intSub
        {
            get
            {
                return cachedIntSub != null ? cachedIntSub : cachedIntSub = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Sub", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intMul, written only by its getter on the first read.
        /// </summary>
        private static IMethodFunction cachedIntMul = null;

        public static IMethodFunction intMul
        {
            get
            {
                return cachedIntMul != null ? cachedIntMul : cachedIntMul = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mul", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intDiv. Once set, later reads skip GetMethod and create altogether.
        /// </summary>
        private static IMethodFunction cachedIntDiv = null;

        public static IMethodFunction intDiv
        {
            get
            {
                // Same caching expression as intAdd. Only the operator name op_Div differs in the
                // lookup key.
                return cachedIntDiv != null ? cachedIntDiv : cachedIntDiv = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Div", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intMod, null until intMod is first read.
        /// </summary>
        private static IMethodFunction cachedIntMod = null;

        public static IMethodFunction intMod
        {
            get
            {
                return cachedIntMod != null ? cachedIntMod : cachedIntMod = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mod", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intMax.
        /// </summary>
        private static IMethodFunction cachedIntMax = null;

        public static IMethodFunction intMax
        {
            get
            {
                return cachedIntMax != null ? cachedIntMax : cachedIntMax = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Max", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intMin. It completes the cached int binary group of add, sub, mul, div,
        /// mod, max and min.
        /// </summary>
        private static IMethodFunction cachedIntMin = null;

        public static IMethodFunction intMin
        {
            get
            {
                return cachedIntMin != null ? cachedIntMin : cachedIntMin = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Min", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// The shift, span and bit getters for int are not cached, so each read repeats the lookup.
        /// Both operands are int here, while the long shifts below pair a long with an int.
        /// </summary>
        public static IMethodFunction intShl
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Shl", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intShr
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Shr", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Found by name and two int parameters like the operators around it; what op_Span computes
        /// is defined in StdOps.
        /// </summary>
        public static IMethodFunction intSpan
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Span", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Named BitAnd here but backed by op_And, the same operator name that boolAnd uses. The
        /// int parameter types are what select the integer overload rather than the bool one.
        /// </summary>
        public static IMethodFunction intBitAnd
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_And", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intBitOr
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Or", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Maps to op_Xor with two ints. The same name with two bools is picked by boolXor and with
        /// two longs by longBitXor.
        /// </summary>
        public static IMethodFunction intBitXor
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Xor", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// The int comparisons are uncached, unlike the int arithmetic getters above them.
        /// </summary>
        public static IMethodFunction intEq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Eq", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intNeq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neq", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intLt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lt", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intGt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gt", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intLte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lte", new Type[] { typeof(int), typeof(int) }));
            }
        }

        public static IMethodFunction intGte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gte", new Type[] { typeof(int), typeof(int) }));
            }
        }

        /// <summary>
        /// Uses op_BitNeg rather than op_Neg, so bitwise and arithmetic negation of an int are
        /// separate StdOps entries. intNeg below is the arithmetic one.
        /// </summary>
        public static IMethodFunction intBitNeg
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_BitNeg", new Type[] { typeof(int) }));
            }
        }

        /// <summary>
        /// Cache field for intNeg, the only cached unary int operation.
        /// </summary>
        private static IMethodFunction cachedIntNeg = null;

        public static IMethodFunction intNeg
        {
            get
            {
                // Same fill-on-first-read expression as the binary cached getters, but with a
                // one-element type array for the unary op_Neg.
                return cachedIntNeg != null ? cachedIntNeg : cachedIntNeg = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neg", new Type[] { typeof(int) }));
            }
        }

        /// <summary>
        /// Starts the bool group. It uses the same operator names as the int bitwise getters, and
        /// the two bool parameter types choose the overload.
        /// </summary>
        public static IMethodFunction boolAnd
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_And", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolOr
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Or", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolXor
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Xor", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolEq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Eq", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolNeq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neq", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        /// <summary>
        /// Ordering comparisons are also looked up for bool. This getter only needs StdOps to
        /// declare op_Lt over two bools; the ordering itself is defined there.
        /// </summary>
        public static IMethodFunction boolLt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lt", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolGt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gt", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolLte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lte", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        public static IMethodFunction boolGte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gte", new Type[] { typeof(bool), typeof(bool) }));
            }
        }

        /// <summary>
        /// Logical not is looked up as op_Bang with one bool, not op_Neg. A lookup of op_Neg with a
        /// bool parameter would not reach this method.
        /// </summary>
        public static IMethodFunction boolNeg
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Bang", new Type[] { typeof(bool) }));
            }
        }

        /// <summary>
        /// Starts the double group. It mirrors the float group name for name, differing only in the
        /// parameter types, and none of these getters cache.
        /// </summary>
        public static IMethodFunction doubleAdd
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Add", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleSub
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Sub", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleMul
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mul", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleDiv
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Div", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleMin
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Min", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleMax
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Max", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleMod
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mod", new Type[] { typeof(double), typeof(double) }));
            }
        }

        /// <summary>
        /// op_Pow with two doubles. The float group's floatPow selects its own overload through the
        /// float pair.
        /// </summary>
        public static IMethodFunction doublePow
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Pow", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleEq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Eq", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleNeq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neq", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleLt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lt", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleGt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gt", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleLte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lte", new Type[] { typeof(double), typeof(double) }));
            }
        }

        public static IMethodFunction doubleGte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gte", new Type[] { typeof(double), typeof(double) }));
            }
        }

        /// <summary>
        /// Unary negation for double, selected by the single double parameter. It is uncached,
        /// unlike intNeg and longNeg.
        /// </summary>
        public static IMethodFunction doubleNeg
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neg", new Type[] { typeof(double) }));
            }
        }

        /// <summary>
        /// Starts the cached long fields. Each one pairs with the getter right after it and stays
        /// null until that getter's first read.
        /// </summary>
        private static IMethodFunction cachedLongAdd = null;

        public static IMethodFunction longAdd
        {
            get
            {
                // Same expression as intAdd: the stored value is returned when present, otherwise
                // the result of create is stored and returned in one step.
                return cachedLongAdd != null ? cachedLongAdd : cachedLongAdd = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Add", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longSub.
        /// </summary>
        private static IMethodFunction cachedLongSub = null;

        public static IMethodFunction longSub
        {
            get
            {
                return cachedLongSub != null ? cachedLongSub : cachedLongSub = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Sub", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longMul.
        /// </summary>
        private static IMethodFunction cachedLongMul = null;

        public static IMethodFunction longMul
        {
            get
            {
                return cachedLongMul != null ? cachedLongMul : cachedLongMul = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mul", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longDiv.
        /// </summary>
        private static IMethodFunction cachedLongDiv = null;

        public static IMethodFunction longDiv
        {
            get
            {
                return cachedLongDiv != null ? cachedLongDiv : cachedLongDiv = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Div", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longMod.
        /// </summary>
        private static IMethodFunction cachedLongMod = null;

        public static IMethodFunction longMod
        {
            get
            {
                return cachedLongMod != null ? cachedLongMod : cachedLongMod = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Mod", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longMax.
        /// </summary>
        private static IMethodFunction cachedLongMax = null;

        public static IMethodFunction longMax
        {
            get
            {
                return cachedLongMax != null ? cachedLongMax : cachedLongMax = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Max", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longMin.
        /// </summary>
        private static IMethodFunction cachedLongMin = null;

        public static IMethodFunction longMin
        {
            get
            {
                return cachedLongMin != null ? cachedLongMin : cachedLongMin = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Min", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// The second parameter is int, not long, so the type array is {long, int}. Passing two
        /// longs would not select this same signature.
        /// </summary>
        public static IMethodFunction longShl
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Shl", new Type[] { typeof(long), typeof(int) }));
            }
        }

        /// <summary>
        /// Uses the same {long, int} signature as longShl, keyed on op_Shr.
        /// </summary>
        public static IMethodFunction longShr
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Shr", new Type[] { typeof(long), typeof(int) }));
            }
        }

        /// <summary>
        /// The long bit operators take two longs and are not cached, which matches the int bit
        /// group.
        /// </summary>
        public static IMethodFunction longBitAnd
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_And", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longBitOr
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Or", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longBitXor
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Xor", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longEq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Eq", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longNeq
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neq", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longLt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lt", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longGt
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gt", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longLte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Lte", new Type[] { typeof(long), typeof(long) }));
            }
        }

        public static IMethodFunction longGte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Gte", new Type[] { typeof(long), typeof(long) }));
            }
        }

        /// <summary>
        /// Bitwise complement for long through op_BitNeg, kept apart from the arithmetic op_Neg
        /// used by longNeg.
        /// </summary>
        public static IMethodFunction longBitNeg
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_BitNeg", new Type[] { typeof(long) }));
            }
        }

        /// <summary>
        /// Cache field for longNeg, the unary partner of the cached long binary getters.
        /// </summary>
        private static IMethodFunction cachedLongNeg = null;

        public static IMethodFunction longNeg
        {
            get
            {
                return cachedLongNeg != null ? cachedLongNeg : cachedLongNeg = (IMethodFunction) MemberCache.instance.create(typeof(StdOps).GetMethod("op_Neg", new Type[] { typeof(long) }));
            }
        }

        /// <summary>
        /// Conversion getters read StdConv instead of StdOps. Each method name already states the
        /// source and target, and the single parameter type must be the source, as in
        /// op_Impl_int2float with {int}.
        /// </summary>
        public static IMethodFunction int2float
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_int2float", new Type[] { typeof(int) }));
            }
        }

        public static IMethodFunction int2double
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_int2double", new Type[] { typeof(int) }));
            }
        }

        public static IMethodFunction int2long
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_int2long", new Type[] { typeof(int) }));
            }
        }

        public static IMethodFunction long2double
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_long2double", new Type[] { typeof(long) }));
            }
        }

        /// <summary>
        /// The byte sources follow the same rule: the type array holds byte, matching the source
        /// named in the method.
        /// </summary>
        public static IMethodFunction byte2int
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_byte2int", new Type[] { typeof(byte) }));
            }
        }

        public static IMethodFunction byte2long
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_byte2long", new Type[] { typeof(byte) }));
            }
        }

        public static IMethodFunction byte2float
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_byte2float", new Type[] { typeof(byte) }));
            }
        }

        public static IMethodFunction byte2double
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_byte2double", new Type[] { typeof(byte) }));
            }
        }

        public static IMethodFunction float2double
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Impl_float2double", new Type[] { typeof(float) }));
            }
        }

        /// <summary>
        /// From here on the names use the op_Expl_ prefix. The lookup is otherwise identical, and
        /// this class treats the two prefixes no differently.
        /// </summary>
        public static IMethodFunction int2byte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_int2byte", new Type[] { typeof(int) }));
            }
        }

        public static IMethodFunction long2byte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_long2byte", new Type[] { typeof(long) }));
            }
        }

        public static IMethodFunction long2int
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_long2int", new Type[] { typeof(long) }));
            }
        }

        public static IMethodFunction long2float
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_long2float", new Type[] { typeof(long) }));
            }
        }

        /// <summary>
        /// Converts from float. As with every conversion here, the source type in the array must
        /// agree with the source in the name, or GetMethod finds no match.
        /// </summary>
        public static IMethodFunction float2int
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_float2int", new Type[] { typeof(float) }));
            }
        }

        public static IMethodFunction float2byte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_float2byte", new Type[] { typeof(float) }));
            }
        }

        public static IMethodFunction float2long
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_float2long", new Type[] { typeof(float) }));
            }
        }

        public static IMethodFunction double2float
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_double2float", new Type[] { typeof(double) }));
            }
        }

        /// <summary>
        /// Like the other conversion getters, this one is uncached and rebuilds the IMethodFunction
        /// on every read.
        /// </summary>
        public static IMethodFunction double2long
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_double2long", new Type[] { typeof(double) }));
            }
        }

        public static IMethodFunction double2int
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_double2int", new Type[] { typeof(double) }));
            }
        }

        /// <summary>
        /// Last conversion entry. It takes a double source and is looked up with the same
        /// name-plus-type pattern as the rest of the op_Expl_ group.
        /// </summary>
        public static IMethodFunction double2byte
        {
            get
            {
                return (IMethodFunction) MemberCache.instance.create(typeof(StdConv).GetMethod("op_Expl_double2byte", new Type[] { typeof(double) }));
            }
        }
    }
}

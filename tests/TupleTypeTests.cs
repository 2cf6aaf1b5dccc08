/*
 * Tests the tuple and function-type algebra: building tuple values and types from element lists,
 * querying and reshaping them, checking one-way compatibility, and merging function types when
 * functions are applied, combined or branched. A tuple of one element collapses to the plain
 * element, and a tuple of none becomes Tuple00. Plain types act as rank-one tuples throughout.
 * Each test stands alone, and most build their function types through the func helper.
 */
using System;
using Xunit;

namespace EvriRa.Tests
{
    public class TupleTypeTests
    {
        /// <summary>
        /// Wraps the parameter list with TypeOps.tuple before building the function type, so
        /// func(int, float, char) yields IPureFunction&lt;int, Tuple02&lt;float, char&gt;&gt;, as
        /// asserted in TypeAlgebra.
        /// </summary>
        static Type func(Type ret, params Type[] pars)
        {
            return TypeOps.funcCreate(ret, TypeOps.tuple(pars));
        }

        [Fact]
        public void Tuples()
        {
            // Two elements give a Tuple02 whose type arguments come from the runtime element
            // types; a single element comes back as the value itself, unwrapped.
            object pair = PureFunc.createTuple(new object[] { 1, "a" });
            Assert.IsType<Tuple02<int, string>>(pair);
            Assert.Equal(new object[] { 1, "a" }, Tuple.getElems(pair));
            Assert.Equal(7, PureFunc.createTuple(new object[] { 7 }));
            Assert.IsType<Tuple03<int, int, int>>(PureFunc.createTuple(new[] { 1, 2, 3 }));
            Assert.IsType<Tuple00>(PureFunc.createTuple(new int[0]));
            // The explicit target type lets a Span1D value fill a slot typed IPureFunction<int>
            // rather than its own runtime type.
            object typed = PureFunc.createTuple(new object[] { Span1D.create(3), 5 }, typeof(Tuple02<IPureFunction<int>, int>));
            Assert.IsType<Tuple02<IPureFunction<int>, int>>(typed);

            Assert.Equal(typeof(Tuple00), PureFunc.createTupleType(new Type[0]));
            Assert.Equal(typeof(int), PureFunc.createTupleType(new[] { typeof(int) }));
            // mergeTypes appends a plain type to an existing tuple, so Tuple02<int, bool> plus
            // float widens to Tuple03<int, bool, float>.
            Assert.Equal(typeof(Tuple03<int, bool, float>), PureFunc.mergeTypes(typeof(Tuple02<int, bool>), typeof(float)));
            Assert.Equal(new[] { typeof(int), typeof(bool) }, PureFunc.getTupleTypes(typeof(Tuple02<int, bool>)));
            Assert.Equal(new[] { typeof(int) }, PureFunc.getTupleTypes(typeof(int)));
            Assert.Equal(typeof(bool), PureFunc.getTupleElem(typeof(Tuple02<int, bool>), 1));
            Assert.Equal(typeof(int), PureFunc.getTupleElem(typeof(int), 0));

            // intAdd returns int over the parameter tuple <int, int>, which getParamTypes flattens
            // to an array; a Span1D takes a single int.
            Assert.Equal(typeof(int), PureFunc.getReturnType(StdMembers.intAdd));
            Assert.Equal(typeof(Tuple02<int, int>), PureFunc.getParamTuple(StdMembers.intAdd));
            Assert.Equal(new[] { typeof(int), typeof(int) }, PureFunc.getParamTypes(StdMembers.intAdd));
            Assert.Equal(new[] { typeof(int) }, PureFunc.getParamTypes(Span1D.create(3)));
        }

        [Fact]
        public void ElementsOfEmptyTupleAndOfAPlainValue()
        {
            Assert.Empty(Tuple.getElems(new Tuple00()));
            Assert.IsType<Tuple00>(PureFunc.createTuple(new object[0]));
            // A plain value counts as a one-element tuple, so its elements are an array holding
            // just that value.
            Assert.Equal(new object[] { 5 }, Tuple.getElems(5));
            Assert.Equal(new[] { 3, 4 }, Tuple.getElems<int>(new Tuple02<int, int>(3, 4)));
        }

        [Fact]
        public void TupleElementOfAPlainTypeIsOnlyAtZero()
        {
            // A plain type behaves as rank one, so index 0 returns the type itself and index 1 is
            // out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => PureFunc.getTupleElem(typeof(int), 1));
        }

        [Fact]
        public void TypeAlgebra()
        {
            Type triple = TypeOps.tuple(typeof(int), typeof(float), typeof(bool));

            // con prepends int to <float, bool> and yields the flat triple, not a nested tuple.
            Assert.Equal(triple, TypeOps.con(typeof(int), TypeOps.tuple(typeof(float), typeof(bool))));
            // project picks the given indices in the order given: indices 2 and 0 of <int, float,
            // bool> give <bool, int>.
            Assert.Equal(typeof(Tuple02<bool, int>), TypeOps.project(triple, 2, 0));
            Assert.Equal(typeof(int), TypeOps.project(typeof(int), 0));
            Assert.Equal(3, TypeOps.rank(triple));
            Assert.Equal(1, TypeOps.rank(typeof(int)));
            Assert.Equal(0, TypeOps.rank(typeof(Tuple00)));
            Assert.Equal(new[] { typeof(int) }, TypeOps.elemTypes(typeof(int)));
            Assert.Equal(typeof(Tuple03<int, int, int>), TypeOps.tupleUniform(typeof(int), 3));
            Assert.Equal(typeof(int), TypeOps.tupleUniform(typeof(int), 1));
            Type f = func(typeof(int), typeof(float), typeof(char));
            Assert.Equal(typeof(IPureFunction<int, Tuple02<float, char>>), f);
            Assert.Equal(typeof(int), TypeOps.funcReturn(f));
            Assert.Equal(typeof(Tuple02<float, char>), TypeOps.funcParamTuple(f));
            // Span1D counts as a function type, int over int, even though it is not written as a
            // constructed IPureFunction.
            Assert.Equal(typeof(int), TypeOps.funcReturn(typeof(Span1D)));
            Assert.True(TypeOps.isOrDerivedFromFunc(typeof(Span1D)));
            Assert.False(TypeOps.isOrDerivedFromFunc(typeof(int)));
            // Tuples print in angle brackets and functions as the return type followed by the
            // parameters in parentheses; string prints as "String", not as a keyword.
            Assert.Equal("<>", TypeOps.toString(typeof(Tuple00)));
            Assert.Equal("<int, float, bool>", TypeOps.toString(triple));
            Assert.Equal("int (float, char)", TypeOps.toString(f));
            Assert.Equal("int (int)", TypeOps.toString(typeof(Span1D)));
            Assert.Equal("String", TypeOps.toString(typeof(string)));
        }

        [Fact]
        public void OneWayCompatibilityOfTuples()
        {
            // The first argument is the expected type and the second the offered one: Span1D fits
            // an IPureFunction slot but not the reverse, ranks must match, and plain Tuple accepts
            // a Tuple02.
            Assert.True(TypeOps.isOneWayCompat(typeof(Tuple02<int, IPureFunction>), typeof(Tuple02<int, Span1D>)));
            Assert.False(TypeOps.isOneWayCompat(typeof(Tuple02<int, Span1D>), typeof(Tuple02<int, IPureFunction>)));
            Assert.False(TypeOps.isOneWayCompat(typeof(Tuple02<int, int>), typeof(Tuple03<int, int, int>)));
            Assert.False(TypeOps.isOneWayCompat(typeof(int), typeof(Tuple02<int, int>)));
            Assert.True(TypeOps.isOneWayCompat(typeof(Tuple), typeof(Tuple02<int, int>)));
        }

        [Fact]
        public void OneWayCompatibilityOfFunctionTypes()
        {
            // Return types are checked one way, so a function returning string fits one expected
            // to return object, while the parameter types must match, and int against long fails.
            Assert.True(TypeOps.isOneWayCompat(func(typeof(object), typeof(int)), func(typeof(string), typeof(int))));
            Assert.False(TypeOps.isOneWayCompat(func(typeof(object), typeof(int)), func(typeof(string), typeof(long))));
            Assert.False(TypeOps.isOneWayCompat(func(typeof(string), typeof(int)), func(typeof(object), typeof(int))));
            // Span1D fits IPureFunction<int, int> and IPureFunction<int>, but not
            // IPureFunction<bool, int>, because its return type is int.
            Assert.True(TypeOps.isOneWayCompat(typeof(IPureFunction<int, int>), typeof(Span1D)));
            Assert.True(TypeOps.isOneWayCompat(typeof(IPureFunction<int>), typeof(Span1D)));
            Assert.False(TypeOps.isOneWayCompat(typeof(IPureFunction<bool, int>), typeof(Span1D)));
        }

        [Fact]
        public void StrictMatchReturnsTheUnmatchedHead()
        {
            // The second tuple must equal the tail of the first, and the unmatched head is
            // returned: <string, int, float> minus <int, float> leaves string, a full match leaves
            // Tuple00, and a tail that does not match gives null.
            Assert.Equal(typeof(string), TypeOps.tupleStrictMatch(TypeOps.tuple(typeof(string), typeof(int), typeof(float)), TypeOps.tuple(typeof(int), typeof(float))));
            Assert.Equal(typeof(Tuple00), TypeOps.tupleStrictMatch(TypeOps.tuple(typeof(int), typeof(float)), TypeOps.tuple(typeof(int), typeof(float))));
            Assert.Equal(TypeOps.tuple(typeof(int), typeof(bool), typeof(char)),
                TypeOps.tupleStrictMatch(TypeOps.tuple(typeof(int), typeof(bool), typeof(char), typeof(int), typeof(bool)), TypeOps.tuple(typeof(int), typeof(bool))));
            Assert.Null(TypeOps.tupleStrictMatch(TypeOps.tuple(typeof(int), typeof(bool), typeof(char)), TypeOps.tuple(typeof(int), typeof(char))));
            Assert.Null(TypeOps.tupleStrictMatch(typeof(int), TypeOps.tuple(typeof(int), typeof(char))));
        }

        [Fact]
        public void ApplyMergeMapsEqualResidues()
        {
            // Both arguments return int from (double, float); each argument's float tail matches
            // the float parameter the applied function expects of it, leaving the residue double.
            // Equal residues are shared, so the result is int(double) and isMerge is true.
            Type applied = func(typeof(int), func(typeof(int), typeof(float)), func(typeof(int), typeof(float)));
            Type arg = func(typeof(int), typeof(double), typeof(float));
            bool isMerge;

            Assert.Equal(func(typeof(int), typeof(double)), TypeOps.funcApplyMerge(applied, new[] { arg, arg }, out isMerge));
            Assert.True(isMerge);
        }

        [Fact]
        public void ApplyMergeConcatenatesDifferentResidues()
        {
            Type applied = func(typeof(int), func(typeof(int), typeof(float)), func(typeof(int), typeof(float)));
            bool isMerge;
            int[,] p2c;
            int[][] c2p;

            // The residues double and char differ, so they are concatenated into int(double, char)
            // and isMerge is false.
            Type merged = TypeOps.funcApplyMerge(applied,
                new[] { func(typeof(int), typeof(double), typeof(float)), func(typeof(int), typeof(char), typeof(float)) }, out isMerge, out p2c, out c2p);

            Assert.Equal(func(typeof(int), typeof(double), typeof(char)), merged);
            Assert.False(isMerge);
            // The c2p rows at 1 and 2 begin with 0 and 1, the merged positions of double and char.
            Assert.Equal(new[] { 0, -1 }, c2p[1]);
            Assert.Equal(new[] { 1, -1 }, c2p[2]);
        }

        [Fact]
        public void ApplyMergeOfPlainParametersTakesTheArgumentsParameters()
        {
            bool isMerge;
            // The applied function takes plain int parameters, so the result takes the arguments'
            // own char parameter, shared once because both arguments are identical.
            Type plain = TypeOps.funcApplyMerge(func(typeof(int), typeof(int), typeof(int)),
                new[] { func(typeof(int), typeof(char)), func(typeof(int), typeof(char)) }, out isMerge);

            Assert.Equal(func(typeof(int), typeof(char)), plain);
            Assert.True(isMerge);
            // A constant function with Tuple00 parameters, applied to no arguments, comes back
            // unchanged.
            Type constant = TypeOps.funcCreate(typeof(int), typeof(Tuple00));
            Assert.Equal(constant, TypeOps.funcApplyMerge(constant, new Type[0], out isMerge));
        }

        [Fact]
        public void TupleArraySelectAndGroupMerges()
        {
            bool isMerge;

            // funcTupleMerge tuples the return types together; distinct parameters are
            // concatenated with isMerge false, and identical parameters are shared with isMerge
            // true.
            Assert.Equal(TypeOps.funcCreate(typeof(Tuple02<int, bool>), typeof(Tuple02<float, char>)),
                TypeOps.funcTupleMerge(new[] { func(typeof(int), typeof(float)), func(typeof(bool), typeof(char)) }, out isMerge));
            Assert.False(isMerge);
            Assert.Equal(TypeOps.funcCreate(typeof(Tuple02<int, bool>), typeof(float)),
                TypeOps.funcTupleMerge(new[] { func(typeof(int), typeof(float)), func(typeof(bool), typeof(float)) }, out isMerge));
            Assert.True(isMerge);
            // Merging two identical int(float) functions as an array adds an int parameter in
            // front of the shared float.
            Assert.Equal(func(typeof(int), typeof(int), typeof(float)),
                TypeOps.funcArrayMerge(new[] { func(typeof(int), typeof(float)), func(typeof(int), typeof(float)) }, out isMerge));
            Assert.Equal(func(typeof(int), typeof(float), typeof(char)),
                TypeOps.funcSelectMerge(func(typeof(int), typeof(float), typeof(char)), func(typeof(bool), typeof(float))));
            int[,] p2c;
            int[][] c2p;
            Assert.Equal(func(typeof(int), typeof(float)),
                TypeOps.funcSelectMerge(func(typeof(int), typeof(float)), func(typeof(bool), typeof(float), typeof(char)), out p2c, out c2p));
            Assert.Equal(new[] { 0, -1 }, c2p[1]);
            // Group merging int(float) with char(double) gives int(char, float).
            Assert.Equal(func(typeof(int), typeof(char), typeof(float)),
                TypeOps.funcGroupMerge(func(typeof(int), typeof(float)), func(typeof(char), typeof(double))));
        }

        [Fact]
        public void CondMergeJoinsTheCommonHeadAndTheTails()
        {
            bool isMerge;
            int[,] p2c;
            int[][] c2p;

            // The condition is bool(int, char), the branches are float(int, double) and
            // float(int). The common head int is shared, and the tails char and double follow it,
            // giving float(int, char, double).
            Assert.Equal(func(typeof(float), typeof(int), typeof(char), typeof(double)),
                TypeOps.funcCondMerge(func(typeof(bool), typeof(int), typeof(char)), func(typeof(float), typeof(int), typeof(double)), func(typeof(float), typeof(int)), out p2c, out c2p, out isMerge));
            Assert.True(isMerge);
            // c2p has one row per input function, listing where each of its parameters lands in
            // the merged type: the condition at 0 and 1, the first branch at 0 and 2, the second
            // branch at 0.
            Assert.Equal(new[] { new[] { 0, 1 }, new[] { 0, 2 }, new[] { 0 } }, c2p);
            // p2c has one row per merged parameter and one column per input function: int is
            // parameter 0 of all three, char is parameter 1 of the condition only, and double is
            // parameter 1 of the first branch only.
            Assert.Equal(new[,] { { 0, 0, 0 }, { 1, -1, -1 }, { -1, 1, -1 } }, p2c);
            TypeOps.funcCondMerge(func(typeof(bool)), func(typeof(float), typeof(int)), func(typeof(float), typeof(int)), out p2c, out c2p, out isMerge);
            // The parameterless condition has no position for int, so its column holds -1.
            Assert.Equal(new[,] { { -1, 0, 0 } }, p2c);
            Assert.Equal(func(typeof(float), typeof(int)),
                TypeOps.funcCondMerge(func(typeof(bool)), func(typeof(float), typeof(int)), func(typeof(float)), out isMerge));
            Assert.Equal(func(typeof(float)),
                TypeOps.funcCondMerge(func(typeof(bool)), func(typeof(float)), func(typeof(float)), out isMerge));
        }

        [Fact]
        public void OperatorNames()
        {
            // Operator method names map to their signs, with Xor mapping to "^^"; a name with no
            // operator, such as Sqrt, gives null.
            Assert.Equal("+", NameOpMap.mapNameToSign("Add"));
            Assert.Equal("<<", NameOpMap.mapNameToSign("Shl"));
            Assert.Equal("^^", NameOpMap.mapNameToSign("Xor"));
            Assert.Null(NameOpMap.mapNameToSign("Sqrt"));
        }
    }
}

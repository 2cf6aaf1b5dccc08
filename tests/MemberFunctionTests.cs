/*
 * Covers how reflected members become pure functions. The Sample fixture supplies a constructor, a
 * field, properties, an indexer and methods, and the shared MemberCache wraps each into an
 * IPureFunction evaluated with an object array. Instance members take their object as the first
 * argument, while static members take only their own parameters. The tests then check caching,
 * member-kind classification, type checks on the generic wrappers, function attributes such as
 * unit elements and distributivity, and the initializer built from a struct's fields.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace EvriRa.Tests
{
    /// <summary>
    /// Fixture whose members are wrapped by the tests; all of them except unmarked carry
    /// PureFunction.
    /// </summary>
    public class Sample
    {
        public int count;

        [PureFunction]
        public Sample(int count)
        {
            this.count = count;
        }

        [PureFunction]
        public int doubled
        {
            get { return 2 * count; }
        }

        [PureFunction]
        public static int zero
        {
            get { return 0; }
        }

        /// <summary>
        /// Lacks PureFunction, so wrapping it fails with VoidFunctionException.
        /// </summary>
        public int unmarked
        {
            get { return count; }
        }

        [PureFunction]
        public virtual int plus(int k)
        {
            return count + k;
        }

        [PureFunction]
        public static int twice(int k)
        {
            return 2 * k;
        }

        [PureFunction]
        public int this[int k]
        {
            get { return count * k; }
        }

        [PureFunction]
        [return: ReturnsDigit]
        public static int digit(int k)
        {
            return k % 10;
        }
    }

    /// <summary>
    /// init receives the attributed member and sets range; this one always sets the digits 0..9.
    /// </summary>
    public class ReturnsDigitAttribute : RetRangeAttribute
    {
        public override void init(MemberInfo mi)
        {
            range = Span1D.create(0, 9);
        }
    }

    /// <summary>
    /// Fields are declared y then x, but the initializer orders them x, y, and its argument list
    /// follows that order.
    /// </summary>
    public struct Point
    {
        public double y;
        public int x;
    }

    public class MemberFunctionTests
    {
        /// <summary>
        /// The cache instance shared by every test in the class.
        /// </summary>
        static MemberCache cache = MemberCache.instance;

        [Fact]
        public void MemberFunctions()
        {
            IPureFunction ctor = cache.create(typeof(Sample).GetConstructor(new[] { typeof(int) }));
            Sample s = (Sample)ctor.eval(new object[] { 4 });

            Assert.Equal(4, s.count);
            // Instance members take the object first: plus(s, 3) is 4 + 3 = 7. The indexer, found
            // under its default name Item, gives 4 × 3 = 12.
            Assert.Equal(7, cache.createMethod(typeof(Sample), "plus").eval(new object[] { s, 3 }));
            Assert.Equal(6, cache.createMethod(typeof(Sample), "twice", new[] { typeof(int) }).eval(new object[] { 3 }));
            Assert.Equal(8, cache.createProperty(typeof(Sample), "doubled").eval(new object[] { s }));
            // A static property takes no arguments, so eval gets an empty array.
            Assert.Equal(0, cache.createProperty(typeof(Sample), "zero").eval(new object[0]));
            Assert.Equal(12, cache.createProperty(typeof(Sample), "Item").eval(new object[] { s, 3 }));
            Assert.Equal(4, cache.createField(typeof(Sample), "count").eval(new object[] { s }));
        }

        [Fact]
        public void OneCachedFunctionPerMember()
        {
            // Creating by name and by MethodInfo reach the same cached entry, while
            // createMemberFunction builds a separate object.
            Assert.Same(cache.createMethod(typeof(Sample), "twice"), cache.create(typeof(Sample).GetMethod("twice")));
            Assert.NotSame(cache.createMethod(typeof(Sample), "twice"), PureFunc.createMemberFunction(typeof(Sample).GetMethod("twice")));
        }

        [Fact]
        public void InstanceMembersTakeTheirObjectFirst()
        {
            Assert.Equal(new[] { typeof(Sample), typeof(int) }, PureFunc.getParamTypes(cache.createMethod(typeof(Sample), "plus")));
            Assert.Equal(new[] { typeof(int) }, PureFunc.getParamTypes(cache.createMethod(typeof(Sample), "twice")));
            // With one parameter the parameter tuple is that type itself; with none it is Tuple00.
            Assert.Equal(typeof(Sample), PureFunc.getParamTuple(cache.createProperty(typeof(Sample), "doubled")));
            Assert.Equal(typeof(Tuple00), PureFunc.getParamTuple(cache.createProperty(typeof(Sample), "zero")));
        }

        [Fact]
        public void MemberWithoutPureFunctionIsVoid()
        {
            // the member function is constructed by reflection, which wraps what its constructor throws
            Exception e = Assert.Throws<TargetInvocationException>(() => cache.createProperty(typeof(Sample), "unmarked"));
            Assert.IsType<VoidFunctionException>(e.InnerException);
            // object.GetHashCode has no PureFunction either and fails the same way.
            e = Assert.Throws<TargetInvocationException>(() => PureFunc.createMemberFunction(typeof(object).GetMethod("GetHashCode")));
            Assert.IsType<VoidFunctionException>(e.InnerException);
        }

        [Fact]
        public void MemberFunctionOfOtherTypesIsAMismatch()
        {
            ConstructorInfo ci = typeof(Sample).GetConstructor(new[] { typeof(int) });
            // Each generic pairing disagrees with the member's real types in one place, such as a
            // string parameter for twice(int) or a long for the int constructor argument.
            Assert.Throws<TypeMismatchException>(() => new MethodFunction<string, int>(typeof(Sample).GetMethod("twice")));
            Assert.Throws<TypeMismatchException>(() => new ConstructorFunction<Sample, long>(ci));
            Assert.Throws<TypeMismatchException>(() => new GetPropertyFunction<int, Tuple00>(typeof(Sample).GetProperty("doubled")));
            Assert.Throws<TypeMismatchException>(() => new FieldAccessFunction<string, Sample>(typeof(Sample).GetField("count")));
        }

        [Fact]
        public void KindsOfMemberFunctions()
        {
            IPureFunction ctor = cache.create(typeof(Sample).GetConstructor(new[] { typeof(int) }));
            IPureFunction method = cache.createMethod(typeof(Sample), "plus");
            IPureFunction property = cache.createProperty(typeof(Sample), "doubled");
            IPureFunction field = cache.createField(typeof(Sample), "count");

            Assert.True(new[] { ctor, method, property, field }.All(MemberOps.isMember));
            Assert.False(MemberOps.isMember(Span1D.create(3)));
            Assert.False(MemberOps.isMember(PureFunc.intTotalDomain));
            // A property also counts as a method, while a constructor and a field do not.
            Assert.Equal(new[] { false, true, true, false }, new[] { ctor, method, property, field }.Select(MemberOps.isMethod));
            Assert.Equal(new[] { false, false, true, false }, new[] { ctor, method, property, field }.Select(MemberOps.isProperty));
            Assert.Equal(new[] { false, false, false, true }, new[] { ctor, method, property, field }.Select(MemberOps.isField));
            Assert.Equal(new[] { true, false, false, false }, new[] { ctor, method, property, field }.Select(MemberOps.isConstructor));
            // Only dom-style members count as domain access; card and ordinary methods do not.
            Assert.True(MemberOps.isDomAccess(StdMembers.dom(typeof(int), typeof(int))));
            Assert.False(MemberOps.isDomAccess(StdMembers.card));
            Assert.False(MemberOps.isDomAccess(method));
        }

        [Fact]
        public void VirtualMethods()
        {
            Assert.True(PureFunc.isVirtual(cache.createMethod(typeof(Sample), "plus")));
            Assert.False(PureFunc.isVirtual(cache.createMethod(typeof(Sample), "twice")));
            Assert.False(PureFunc.isVirtual(cache.createProperty(typeof(Sample), "doubled")));
            Assert.False(PureFunc.isVirtual(Span1D.create(3)));
        }

        [Fact]
        public void FunctionAttributes()
        {
            Assert.True(MemberOps.isSimple(StdMembers.intAdd));
            Assert.True(MemberOps.isCommutative(StdMembers.intAdd));
            Assert.False(MemberOps.isCommutative(StdMembers.intSub));
            Assert.True(MemberOps.isAssociative(StdMembers.intMax));
            Assert.False(MemberOps.isAssociative(StdMembers.intDiv));
            Assert.True(MemberOps.hasUnitElement(StdMembers.intMul));
            Assert.Equal(1, MemberOps.unitElement(StdMembers.intMul).unit);
            // Subtraction has a unit only on the right, since x - 0 is x but 0 - x is not.
            Assert.Equal(ExprSide.Right, MemberOps.unitElement(StdMembers.intSub).side);
            Assert.False(MemberOps.isSimple(cache.createMethod(typeof(Sample), "twice")));
        }

        [Fact]
        public void UnitElementLeavesTheOtherOperand()
        {
            // Checks every IMethodFunction property of StdMembers that declares a unit element.
            foreach (PropertyInfo pi in typeof(StdMembers).GetProperties().Where(p => p.PropertyType == typeof(IMethodFunction)))
            {
                IMethodFunction f = (IMethodFunction)pi.GetValue(null);
                if (!MemberOps.hasUnitElement(f)) { continue; }
                UnitElementAttribute u = MemberOps.unitElement(f);
                Type[] types = PureFunc.getParamTypes(f);
                // The operand is 3 converted to each parameter's type, or true for bool. The unit
                // is converted per parameter too, so mixed signatures such as a long with an int
                // shift count get matching boxes.
                Func<int, object> x = i => types[i] == typeof(bool) ? (object)true : Convert.ChangeType(3, types[i]);
                Func<int, object> unit = i => Convert.ChangeType(u.unit, types[i]);
                // side is a flag set. For the right side, f(x, unit) must give back x, for example
                // 3 * 1 = 3; for the left side, f(unit, x) must give back x.
                if ((u.side & ExprSide.Right) != 0) { Assert.True(x(0).Equals(f.eval(new[] { x(0), unit(1) })), pi.Name); }
                if ((u.side & ExprSide.Left) != 0) { Assert.True(x(1).Equals(f.eval(new[] { unit(0), x(1) })), pi.Name); }
            }
        }

        [Fact]
        public void FunctionWithoutUnitElementHasNone()
        {
            Assert.False(MemberOps.hasUnitElement(StdMembers.intMod));
            // Asking for the unit of a function that has none throws instead of returning a value.
            Assert.Throws<InvalidOperationException>(() => MemberOps.unitElement(StdMembers.intMod));
        }

        [Fact]
        public void AttributesOfTheFunctionAndOfItsParameters()
        {
            BaseFuncAttribCollection attribs = StdMembers.intMod.attribs;

            // Function-level attributes are sorted by type name so the check does not depend on
            // reflection order.
            Assert.Equal(new[] { typeof(InRangeAttribute), typeof(SimpleFunctionAttribute) }, attribs.funcAttribs.Select(a => a.GetType()).OrderBy(t => t.Name));
            // Parameters are numbered from 1: the first has no attributes, and the second carries
            // one GenIntRangeAttribute.
            Assert.Empty(attribs.paramAttribs(1));
            Assert.IsType<GenIntRangeAttribute>(attribs.paramAttribs(2).Single());
            Assert.Empty(attribs.returnAttribs);
            // Enumerating the collection yields every attribute with its target, 0 for the
            // function itself and 2 for the second parameter.
            Assert.Equal(new[] { 0, 0, 2 }, attribs.Select(faa => faa.target).OrderBy(t => t));
            RetRangeAttribute digits = (RetRangeAttribute)cache.createMethod(typeof(Sample), "digit").attribs.returnAttribs.Single();
            Assert.Equal(Span1D.create(0, 9), digits.range);
        }

        [Fact]
        public void DistributivityIsRegisteredWithTheOuterFunction()
        {
            IPureFunction add = StdMembers.intAdd;

            // The references for intMax pair each function with its DistributiveAttribute. For
            // intAdd the attribute names op_Max, and its func points back to intMax.
            Wintellect.PowerCollections.Pair<IPureFunction, DistributiveAttribute>[] refs = cache.getDistrRefs(StdMembers.intMax);

            Assert.Contains(refs, p => p.First == add && p.Second.distFuncName == "op_Max" && p.Second.func == StdMembers.intMax);
            Assert.Contains(refs, p => p.First == StdMembers.intMin);
            Assert.DoesNotContain(refs, p => p.First == StdMembers.intMul);
            // A function that no attribute refers to gets an empty array.
            Assert.Empty(cache.getDistrRefs(StdMembers.intBitNeg));
        }

        [Fact]
        public void Initializers()
        {
            Assert.Equal(new[] { "x", "y" }, InitializerOps.fields(typeof(Point)).Select(f => f.Name));
            IPureFunction init = InitializerOps.initializer(typeof(Point));
            Point p = (Point)init.eval(new object[] { 3, 4.5 });

            Assert.Equal(3, p.x);
            Assert.Equal(4.5, p.y);
            // The initializer takes the fields as a tuple in the order x, y, here int then double.
            Assert.Equal(typeof(Tuple02<int, double>), PureFunc.getParamTuple(init));
            Assert.Equal("Point.new()", init.ToString());
        }
    }
}

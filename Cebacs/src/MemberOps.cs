/*
 * Classifies IPureFunction objects by the open generic definition of their runtime type (field,
 * method, property or constructor wrapper) and by querying their attribute collection for
 * algebraic markers such as commutativity or associativity. The type checks throw
 * ArgumentNullException on null and return false for any non-generic function object. isDomAccess
 * combines both styles: it reads the wrapped PropertyInfo by reflection to recognise access to the
 * dom property of IPureFunction<,>.
 */
using System;
using System.Reflection;

namespace EvriRa {
	public static class MemberOps {
		#region "К членам применимы только те функции, которые заданы в члене"
		public static bool isMember(IPureFunction f) {
			if (f == null) { throw new ArgumentNullException(); }
			Type t = f.GetType();
			if (!t.IsGenericType) { return false; }
			Type gtd = t.GetGenericTypeDefinition();
			// Compares the open generic definition with IMemberFunction, so the concrete type
			// arguments play no part.
			return typeof(IMemberFunction).IsAssignableFrom(gtd);
		}
		public static bool isMethod(IPureFunction f) {
			if (f == null) { throw new ArgumentNullException(); }
			Type t = f.GetType();
			if (!t.IsGenericType) { return false; }
			Type gtd = t.GetGenericTypeDefinition();
			// Property getter wrappers also count as methods, so isMethod is true for every
			// function isProperty accepts.
			if (gtd == typeof(MethodFunction<,>) || gtd == typeof(GetPropertyFunction<,>)) { return true; }
			return false;
		}
		public static bool isProperty(IPureFunction f) {
			if (f == null) { throw new ArgumentNullException(); }
			Type t = f.GetType();
			if (!t.IsGenericType) { return false; }
			Type gtd = t.GetGenericTypeDefinition();
			if (gtd == typeof(GetPropertyFunction<,>)) { return true; }
			return false;
		}
		public static bool isField(IPureFunction f) {
			if (f == null) { throw new ArgumentNullException(); }
			Type t = f.GetType();
			if (!t.IsGenericType) { return false; }
			Type gtd = t.GetGenericTypeDefinition();
			if (gtd == typeof(FieldAccessFunction<,>)) { return true; }
			return false;
		}
		public static bool isConstructor(IPureFunction f) {
			if (f == null) { throw new ArgumentNullException(); }
			Type t = f.GetType();
			if (!t.IsGenericType) { return false; }
			Type gtd = t.GetGenericTypeDefinition();
			if (gtd == typeof(ConstructorFunction<,>)) { return true; }
			return false;
		}
		#endregion

		#region "Работа с атрибутами"
		public static bool isSimple(IPureFunction f) {
			// These checks look only at whether the attribute type is present in f.attribs, not at
			// values such as AssociativeAttribute.precisionSafe.
			return f.attribs.contains(typeof(SimpleFunctionAttribute));
		}
		public static bool isCommutative(IPureFunction f) {
			return f.attribs.contains(typeof(CommutativeAttribute));
		}
		public static bool isAssociative(IPureFunction f) {
			return f.attribs.contains(typeof(AssociativeAttribute));
		}
		public static bool hasUnitElement(IPureFunction f) {
			return f.attribs.contains(typeof(UnitElementAttribute));
		}
		public static UnitElementAttribute unitElement(IPureFunction f) {
			UnitElementAttribute attr = f.attribs.getAttrib<UnitElementAttribute>();
			// Callers should test hasUnitElement first; a missing attribute raises
			// InvalidOperationException.
			if (attr == null) { throw new InvalidOperationException(); }
			return attr;
		}
		#endregion

		#region "Интерфейс для доступа к dom в IPureFunction"
		public static bool isDomAccess(IPureFunction f) {
			if (!isProperty(f)) { return false; }
			// The PropertyInfo is read through the wrapper's public property named property, since
			// the concrete generic wrapper type is not known statically.
			PropertyInfo pinfo = (PropertyInfo)f.GetType().GetProperty("property").GetValue(f, null);
			return pinfo.Name == "dom" && pinfo.DeclaringType.IsGenericType && pinfo.DeclaringType.GetGenericTypeDefinition() == typeof(IPureFunction<,>);
		}
		#endregion
	}
}

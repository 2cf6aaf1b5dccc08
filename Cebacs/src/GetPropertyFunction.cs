/*
 * Turns a reflected property into a pure function whose eval calls the property's getter through
 * MemberFunction.invoke. The constructor checks four things in order: that a getter exists, that
 * TR fits the property type and TA equals the argument type built from the index parameters, and
 * that [PureFunction] is present. A failed check throws.
 */
using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function that reads a property: an instance property takes its object, then its index parameters; a static one without them takes the empty tuple.
    /// </summary>
    public class GetPropertyFunction<TR, TA> : MemberFunction<TR, TA>, IMethodFunction {
        
        private PropertyInfo pproperty;
        
        private MethodInfo ggetter;
        
        public GetPropertyFunction(PropertyInfo pi) :
                base(pi) {
            pproperty = pi;
            if (pi == null) {
                throw new ArgumentNullException();
            }
            // GetGetMethod() returns only a public getter, so a property whose getter is
            // non-public or missing is rejected.
            ggetter = pi.GetGetMethod();
            if (ggetter == null) {
                throw new VoidFunctionException();
            }
            Type argtype = TypeOps.con(Array.ConvertAll<ParameterInfo, Type>(
                        pi.GetIndexParameters(), (ParameterInfo ipi) => ipi.ParameterType));
            if (!ggetter.IsStatic) {
                // The declaring type goes first so that the object becomes the first tuple
                // element, which invoke uses as the call target.
                argtype = TypeOps.con(pi.DeclaringType, argtype);
            }
            if (!TypeOps.isOneWayCompat(typeof(TR), pi.PropertyType) || (argtype != typeof(TA))) {
                throw new TypeMismatchException();
            }
            if (!Attribute.IsDefined(pi, typeof(PureFunctionAttribute))) {
                throw new VoidFunctionException();
            }
        }
        
        public PropertyInfo property =>
            (pproperty);
        
        public MethodInfo method =>
            (ggetter);
        
        public override FuncFlags funcFlags =>
            (FuncFlags.IsMember | FuncFlags.IsProperty);
        
        public override MemberInfo member =>
            (pproperty);
        
        public override TR eval(TA args) =>
            (invoke(ggetter, args));
        
        protected override ParameterInfo[] parameters =>
            (pproperty.GetIndexParameters());
    }
}

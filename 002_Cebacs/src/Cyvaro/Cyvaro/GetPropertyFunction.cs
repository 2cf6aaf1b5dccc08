using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function that reads a property; a static property takes the empty tuple.
    /// </summary>
    public class GetPropertyFunction<TR, TA> : MemberFunction<TR, TA>, IMethodFunction {
        
        private PropertyInfo pproperty;
        
        public GetPropertyFunction(PropertyInfo pi) :
                base(pi) {
            pproperty = pi;
            if (pi == null) {
                throw new ArgumentNullException();
            }
            if (pi.GetGetMethod() == null) {
                throw new VoidFunctionException();
            }
            Type argtype = pi.GetGetMethod().IsStatic ? typeof(Tuple00) : pi.DeclaringType;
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
            (pproperty.GetGetMethod());
        
        public override FuncFlags funcFlags =>
            ((FuncFlags.IsMember) | (FuncFlags.IsProperty));
        
        public override MemberInfo member =>
            (pproperty);
        
        public override TR eval(TA args) =>
            ((TR) pproperty.GetValue(method.IsStatic ? null : (Object) args, null));
        
        protected override ParameterInfo[] parameters =>
            (pproperty.GetIndexParameters());
    }
}

using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function that reads a property; a static property takes the empty tuple.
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
            ggetter = pi.GetGetMethod();
            if (ggetter == null) {
                throw new VoidFunctionException();
            }
            Type argtype = ggetter.IsStatic ? typeof(Tuple00) : pi.DeclaringType;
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
            ((FuncFlags.IsMember) | (FuncFlags.IsProperty));
        
        public override MemberInfo member =>
            (pproperty);
        
        public override TR eval(TA args) =>
            ((TR) ggetter.Invoke(ggetter.IsStatic ? null : (Object) args, null));
        
        protected override ParameterInfo[] parameters =>
            (pproperty.GetIndexParameters());
    }
}

/*
 * Wraps a reflected method marked [PureFunction] as a pure function. The constructor builds the
 * argument type from the parameter types, puts the declaring type first for an instance method,
 * and requires the result to equal TA. eval hands the argument to MemberFunction.invoke, which
 * spreads its tuple elements over the parameters.
 */
using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function made from a method; an instance method takes its object as the first tuple element.
    /// </summary>
    public class MethodFunction<TR, TA> : MemberFunction<TR, TA>, IMethodFunction {
        
        private MethodInfo mmethod;
        
        public MethodFunction(MethodInfo mi) :
                base(mi) {
            mmethod = mi;
            if (mi == null) {
                throw new ArgumentNullException();
            }
            Type argtype = TypeOps.con(Array.ConvertAll<ParameterInfo, Type>(
                        mmethod.GetParameters(), (ParameterInfo pi) => pi.ParameterType));
            if (!mi.IsStatic) {
                argtype = TypeOps.con(mi.DeclaringType, argtype);
            }
            if (!TypeOps.isOneWayCompat(typeof(TR), mi.ReturnType) || (argtype != typeof(TA))) {
                throw new TypeMismatchException();
            }
            // Every member of EvriRa.Math carries this attribute; a method without it throws
            // VoidFunctionException even when its types match.
            if (!Attribute.IsDefined(mi, typeof(PureFunctionAttribute))) {
                throw new VoidFunctionException();
            }
        }
        
        public MethodInfo method =>
            (mmethod);
        
        /// <summary>
        /// IsVirtual also holds for a sealed override and for an interface implementation.
        /// </summary>
        public bool isVirtual =>
            (mmethod.IsVirtual);
        
        public override FuncFlags funcFlags =>
            (FuncFlags.IsMember | FuncFlags.IsMethod);
        
        public override MemberInfo member =>
            (mmethod);
        
        public override TR eval(TA args) =>
            (invoke(mmethod, args));
        
        protected override ParameterInfo[] parameters =>
            (mmethod.GetParameters());
    }
}

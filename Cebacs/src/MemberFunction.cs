using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function made from a .NET member: constructor, method, property or field.
    /// </summary>
    public abstract class MemberFunction<TR, TA> : PureFunction<TR, TA>, IMemberFunction {
        
        /// <summary>
        /// The domain is always the total domain of TA, so every argument of that type is accepted.
        /// </summary>
        protected MemberFunction(MemberInfo mi) :
                base(PureFunc.createTotalDomain(typeof(TA))) {
        }
        
        public abstract MemberInfo member { get; }
        
        protected abstract ParameterInfo[] parameters { get; }
        
        // Reads the function attributes of the member (target 0), of its parameters (target i + 1)
        // and of its return value (target -1), initializes each and adds it to attribs.
        public void initAttributes() {
            addAttribs(member.GetCustomAttributes(typeof(FuncAttribute), true), 0);
            ParameterInfo[] pars = parameters;
            for (int i = 0; i < pars.Length; i++) {
                addAttribs(pars[i].GetCustomAttributes(typeof(FuncAttribute), true), i + 1);
            }
            MethodInfo mi = member as MethodInfo;
            if (mi != null) {
                // Only methods have a return parameter, so fields, properties and constructors get
                // no target -1 attributes.
                addAttribs(mi.ReturnParameter.GetCustomAttributes(typeof(FuncAttribute), true), -1);
            }
        }
        
        private void addAttribs(object[] fas, int target) {
            foreach (FuncAttribute fa in fas) {
                // Each attribute is bound to the member before it is added.
                fa.init(member);
                attribs.add(new FuncAttribApplication(fa, target));
            }
        }
        
        // Invokes a method on the elements of args; an instance method takes its object as the first element.
        protected static TR invoke(MethodInfo mi, TA args) {
            Object[ ] margs = EvriRa.Tuple.getElems(args);
            if (mi.IsStatic) {
                return (TR) mi.Invoke(null, margs);
            }
            // For an instance method the first element is the target object, and the rest, taken
            // by ArrOps.tail, are the arguments.
            return (TR) mi.Invoke(margs[0], EvriRa.Common.ArrOps.tail(margs, 1));
        }
        
        public override IPureFunction<TR, int> range =>
            (PureFunc.createTotalDomain<TR>());
        
        /// <summary>
        /// The range is total, so no value needs clamping.
        /// </summary>
        public override TR clamp(TR val) =>
            (val);
        
        /// <summary>
        /// A member function has rank 1: only a projection onto dimension 0 is allowed, and it
        /// returns the function itself.
        /// </summary>
        public override IPureFunction project(params int[] dims) {
            if (dims.Length != 1 || dims[0] != 0) {
                throw new RankException();
            }
            return this;
        }
    }
}

/*
 * Wraps a reflected constructor as a pure function from an argument tuple TA to a result TR.
 * Construction rejects a ConstructorInfo unless TR is one-way compatible with its declaring type,
 * its parameter types form exactly TA and it carries PureFunctionAttribute, then sets a total
 * domain over TA. eval unpacks the tuple into an object array through EvriRa.Tuple.getElems and
 * invokes the constructor; equality and hashing follow the ConstructorInfo alone.
 */
using System;
using System.Reflection;

namespace EvriRa {
    public class ConstructorFunction<TR, TA> : MemberFunction<TR, TA> {
        
        private ConstructorInfo cconstr;
        
        public ConstructorFunction(ConstructorInfo ci) :
                base(ci) {
            cconstr = ci;
            if (ci == null) {
                throw new ArgumentNullException();
            }
            Type itype = ci.DeclaringType;
            // TypeOps.con merges the parameter types into a single type, and the check below
            // compares it with TA by Type identity, not by assignability.
            Type argtype = TypeOps.con(Array.ConvertAll<ParameterInfo, Type>(
                        cconstr.GetParameters(), (ParameterInfo pi) => pi.ParameterType));
            if (!TypeOps.isOneWayCompat(typeof(TR), itype) || (argtype != typeof(TA))) {
                throw new TypeMismatchException();
            }
            if (!Attribute.IsDefined(ci, typeof(PureFunctionAttribute))) {
                throw new VoidFunctionException();
            }
            ddomain = PureFunc.createTotalDomain(typeof(TA));
        }
        
        public ConstructorInfo constructor =>
            (cconstr);
        
        public override FuncFlags funcFlags =>
            (FuncFlags.IsMember | FuncFlags.IsConstructor);
        
        public override MemberInfo member =>
            (cconstr);
        
        public override TR eval(TA args) {
            Object[ ] cargs = EvriRa.Tuple.getElems(args);
            return (TR) cconstr.Invoke(cargs);
        }
        
        public override String ToString() =>
            ("new " + TypeOps.toString(cconstr.DeclaringType) + "(" + String.Join(", ", Array.ConvertAll(
                        cconstr.GetParameters(), (ParameterInfo pi) => TypeOps.toString(pi.ParameterType))) + ")");
        
        public override bool Equals(Object obj) {
            if (obj == null) {
                return false;
            }
            else {
                // Exact type test: a subclass instance never compares equal, even if it wraps the
                // same constructor.
                if (obj.GetType() != typeof(ConstructorFunction<TR, TA>)) {
                    return false;
                }
            }
            ConstructorFunction<TR, TA> that = (ConstructorFunction<TR, TA>) obj;
            return (cconstr.Equals(that.cconstr));
        }
        
        public override int GetHashCode() =>
            (cconstr.GetHashCode());
        
        protected override ParameterInfo[] parameters =>
            (cconstr.GetParameters());
    }
}

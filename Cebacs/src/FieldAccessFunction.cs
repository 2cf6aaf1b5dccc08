/*
 * Wraps a reflected field as a pure function from an object of type TA to the field's value cast
 * to TR, read through reflection on each eval.
 */
using System;
using System.Reflection;

namespace EvriRa {
    /// <summary>
    /// A pure function that reads an instance field of its argument.
    /// </summary>
    public class FieldAccessFunction<TR, TA> : MemberFunction<TR, TA> {
        
        private FieldInfo ffield;
        
        public FieldAccessFunction(FieldInfo fi) :
                base(fi) {
            ffield = fi;
            if (fi == null) {
                throw new ArgumentNullException();
            }
            // Throws unless isOneWayCompat accepts TR with the field type and the field is
            // declared on exactly TA; a field inherited from a base class is rejected.
            if (!TypeOps.isOneWayCompat(typeof(TR), fi.FieldType) || (fi.DeclaringType != typeof(TA))) {
                throw new TypeMismatchException();
            }
        }
        
        public override FuncFlags funcFlags =>
            (FuncFlags.IsMember | FuncFlags.IsField);
        
        public override MemberInfo member =>
            (ffield);
        
        public override TR eval(TA args) =>
            ((TR) ffield.GetValue(args));
        
        protected override ParameterInfo[] parameters =>
            (new ParameterInfo[0]);
    }
}

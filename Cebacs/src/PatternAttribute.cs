/*
 * Single-use method attribute that records a method signature string in a protected field.
 */
using System;

namespace EvriRa {
    
    [AttributeUsage(AttributeTargets.Method)]
    public class PatternAttribute : Attribute {
        
        protected string mmethodSig;
        
        public PatternAttribute(string methodSig) {
            mmethodSig = methodSig;
        }
    }
}

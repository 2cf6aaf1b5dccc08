/*
 * Repeatable, inheritable method attribute that only records a method signature string in a
 * protected field.
 */
using System;

namespace EvriRa {
    
    [AttributeUsage(AttributeTargets.Method, Inherited=true, AllowMultiple=true)]
    public class HasPatternAttribute : Attribute {
        
        protected string mmethodSig;
        
        public HasPatternAttribute(string methodSig) {
            mmethodSig = methodSig;
        }
    }
}

/*
 * Data-free marker for classes; single use and not inherited by subclasses.
 */
using System;

namespace EvriRa {
    
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
    public class ValueClassAttribute : Attribute {
        
        public ValueClassAttribute() {
        }
    }
}

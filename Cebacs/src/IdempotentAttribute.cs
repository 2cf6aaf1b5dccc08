/*
 * Data-free, single-use, inheritable method marker; StdOps applies it to its idempotent operators.
 */
using System;

namespace EvriRa {
    
    [AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=true)]
    public class IdempotentAttribute : FuncAttribute {
        public IdempotentAttribute() {
        }
    }
}

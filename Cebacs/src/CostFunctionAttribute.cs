/*
 * Attribute for methods and properties holding a caller-supplied long cost, fixed at construction
 * and read through cost.
 */
using System;

namespace EvriRa {
    
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class CostFunctionAttribute : FuncAttribute {
        
        private long ccost;
        
        public CostFunctionAttribute(long cost) {
            ccost = cost;
        }
        
        public long cost =>
            (ccost);
    }
}

/*
 * Pairs a FuncAttribute with an int target; construction throws for targets below -1, so -1 and
 * every non-negative target pass.
 */
using System;

namespace EvriRa {
    public sealed class FuncAttribApplication {
        
        public readonly FuncAttribute attrib;
        
        public readonly int target;
        
        public FuncAttribApplication(FuncAttribute attrib, int target) {
            if (target < -1) {
                throw new ArgumentOutOfRangeException();
            }
            this.target = target; this.attrib = attrib;
        }
    }
}

using System;

namespace EvriRa
{
    /*
     * class marked 'Finite' has a finite number of values. Member can be transformed to collections
     * and iterated
     */ 

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class FiniteAttribute: Attribute
    {
        /// <summary>
        /// Carries no data; only its presence on a class is looked at.
        /// </summary>
        public FiniteAttribute()
        {
        }
    }
}

/*
 * Attribute placed at most once on a constructor, class or method to attach a pure-function
 * domain, which the constructor stores and the dom property reads or replaces.
 */
using System;
using Condition = System.Func<int[], bool>;

namespace EvriRa
{
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Class | AttributeTargets.Method,
        AllowMultiple = false,
        Inherited = false)]
    public sealed class DomainAttribute : FuncAttribute
    {
        #region Private

        private IPureFunction ddom;

        #endregion

        public DomainAttribute(IPureFunction dom)
        {
            ddom = dom;
        }

        #region Public

        public IPureFunction dom
        {
            get { return ddom; }
            set { ddom = value; }
        }

        #endregion
    }
}

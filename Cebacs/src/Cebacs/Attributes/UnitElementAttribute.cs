/*
 * Method attribute, repeatable and inherited by overrides, that records a unit element object, the
 * expression side it applies on and a precision-safety flag, each set by the constructor and
 * exposed as a settable property.
 */
using System;

namespace EvriRa
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class UnitElementAttribute : FuncAttribute
    {
        #region Private

        bool pprecSafe;
        /// <summary>
        /// ExprSide is a flags value, so Both stands for Left and Right together.
        /// </summary>
        ExprSide sside;
        object uunit;


        #endregion

        public string[] elemCode = null;

        public UnitElementAttribute(Object elem, ExprSide side, bool precisionSafe)
        {
            pprecSafe = precisionSafe;
            sside = side;
            uunit = elem;
            elemCode = null;
        }

        #region Public

        public bool precisionSafe
        {
            get { return pprecSafe; }
            set { pprecSafe = value; }
        }

        public ExprSide side
        {
            get { return sside; }
            set { sside = value; }
        }

        public object unit
        {
            get { return uunit; }
            set { uunit = value; }
        }

        #endregion
    }
}

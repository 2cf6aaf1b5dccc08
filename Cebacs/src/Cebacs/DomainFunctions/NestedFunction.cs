/*
 * Abstract domain function base that only forwards its domain upward.
 */
namespace EvriRa
{
    public abstract class NestedFunction<TR> : DomainFunction<TR>
    {
        protected NestedFunction(IPureFunction domain): 
            base(domain)
        {
        }

    }



}

/*
 * Abstract domain function base that only forwards its domain upward.
 */
namespace EvriRa
{
    public abstract class IntegerConstraintFunction<TR>: DomainFunction<TR>
    {
        protected IntegerConstraintFunction(IPureFunction domain):
            base(domain)
        {
        }

    }
}

/*
 * Abstract base for domains given by an indicator function, passing that domain to DomainFunction.
 */
namespace EvriRa
{
	#region Описание для областей определения
	// Область определения, заданная индикаторной функцией
	public abstract class IntegerRegionFunction<TR>:
		DomainFunction<TR>
	{
		protected IntegerRegionFunction(IPureFunction domain) : base(domain)
		{ }
	}
	#endregion

}

/*
 * Abstract base for sorted-array domains, passing the domain to DomainFunction.
 */
namespace EvriRa
{
	#region Описание для отсортированных массивов
	public abstract class SortedArrayWrapper<TR>:
		DomainFunction<TR>
	{
		protected SortedArrayWrapper(IPureFunction domain) : base(domain)
		{ }
	}
	#endregion
}

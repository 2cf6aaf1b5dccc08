/*
 * Empty abstract base whose only constructor is protected, so only subclasses can be created.
 */
namespace EvriRa.Backend
{
	public abstract class BaseRepresParams
	{
		protected BaseRepresParams()
		{
		}
	}
}

/*
 * Abstract base for a one-dimensional union of spans, passing a null domain to DomainFunction.
 */
namespace EvriRa {
	#region "Описание объединения для 1д"
	// Объединение каких-то диапазонов
	public abstract class SpanUnion1D :
		DomainFunction<int> {

		private Span1D[] sspans;
		protected SpanUnion1D() : base(default(IPureFunction)) { }
	}
	#endregion

}

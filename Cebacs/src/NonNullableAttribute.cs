using System;

namespace EvriRa {
	/// <summary>
	/// Помечает класс как не допускающий значения null
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class,
		AllowMultiple = false, Inherited = false)]
	public class NonNullableAttribute : Attribute {
		/// <summary>
		/// Inherited is false, so derived classes do not carry this mark.
		/// </summary>
		public NonNullableAttribute() {
		}
	}
}

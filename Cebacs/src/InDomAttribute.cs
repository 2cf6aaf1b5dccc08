using System;

namespace EvriRa {
	/// <summary>
	/// Помечаем целочисленную функцию или операторный параметр,
	/// указывая, что это значение лежит в определенном диапазоне.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class InDomAttribute : FuncAttribute {
		private int ffirst;
		private int ssecond;

		/// <summary>
		/// Both bounds are stored as given, with no check that first is not above second.
		/// </summary>
		public InDomAttribute(int first, int second) {
			ffirst = first;
			ssecond = second;
		}

		public int first { get { return ffirst; } }
		public int second { get { return ssecond; } }
	}
}

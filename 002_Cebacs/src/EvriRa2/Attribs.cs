using System;

namespace EvriRa {
	#region "Атрибуты IL"
	// Тут помещены все шаблоны. Они не привязаны к языку.

	// До использования атрибута необходимо вызвать метод init(member),
	// который, для атрибутов, связанных с функциями, сгенерирует функции

	// Требуем, чтобы полученный класс в любом случае был неизменяемым
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class ImmutableAttribute : Attribute {
		public ImmutableAttribute() {
		}
	}
	#endregion
}

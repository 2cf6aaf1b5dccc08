using System;

namespace EvriRa {
	/// <summary>
	/// attribute is used to mark a class can be destructed
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
	public class DestructibleAttribute : Attribute {
		/// <summary>
		/// Parameterless; derived classes are not marked unless they carry this attribute
		/// themselves.
		/// </summary>
		public DestructibleAttribute() {
		}
	}
}

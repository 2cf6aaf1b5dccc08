/*
 * Property attribute holding the FieldInfo of a field that stands in for the marked property, kept
 * for subclasses.
 */
using System;
using System.Reflection;

namespace EvriRa {
	/// <summary>
	/// Переопределение "полем" некоторого свойства
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Property,
		AllowMultiple = true, Inherited = true)]
	public class FieldOverrideAttribute : Attribute
	{
		protected FieldInfo ffieldInfo;

		public FieldOverrideAttribute(FieldInfo fieldInfo)
		{
			ffieldInfo = fieldInfo;
		}
	}
}

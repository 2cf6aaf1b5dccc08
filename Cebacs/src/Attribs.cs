using System;
using System.Reflection;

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

	// Атрибут функции: перед использованием вызывается init(member)
	public abstract class FuncAttribute : Attribute {
		protected FuncAttribute() {
		}
		/// <summary>
		/// The base init does nothing, so attributes that generate no functions need not override
		/// it; callers still call init before first use.
		/// </summary>
		public virtual void init(MemberInfo mi) {
		}
	}

	// Простая функция (стандартная операция)
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public class SimpleFunctionAttribute : FuncAttribute {
		public SimpleFunctionAttribute() {
		}
	}

	// Коммутативная операция
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public class CommutativeAttribute : FuncAttribute {
		public CommutativeAttribute() {
		}
	}

	// Ассоциативная операция; флаг безопасности точности
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public class AssociativeAttribute : FuncAttribute {
		private bool pprecSafe;

		/// <summary>
		/// precisionSafe stays writable after construction through the property below.
		/// </summary>
		public AssociativeAttribute(bool precisionSafe) {
			pprecSafe = precisionSafe;
		}

		public bool precisionSafe {
			get { return pprecSafe; }
			set { pprecSafe = value; }
		}
	}
	#endregion
}

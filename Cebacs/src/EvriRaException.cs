/*
 * Exception hierarchy for the library: a base type derived from SystemException and one subclass
 * per failure kind, with several subclasses offering only a parameterless constructor, so their
 * type alone tells the failure.
 */
using System;

namespace EvriRa {
	public class EvriRaException : SystemException {
		public EvriRaException() : base() { }
		public EvriRaException(string message) : base(message) { }
		public EvriRaException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// Deserialization constructor, used by runtime serialization to rebuild the exception;
		/// none of the subclasses declares one.
		/// </summary>
		public EvriRaException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) { }
	}

	// Типы не согласованы
	public class TypeMismatchException : EvriRaException {
		/// <summary>
		/// Only the parameterless and message-plus-inner-exception forms exist here, so a message
		/// cannot be passed on its own.
		/// </summary>
		public TypeMismatchException() : base() { }
		public TypeMismatchException(string message, Exception innerException) : base(message, innerException) { }
	}

	// Аргумент вне области определения функции
	public class ArgumentOutOfDomainException : EvriRaException {
		public ArgumentOutOfDomainException() : base() { }
		public ArgumentOutOfDomainException(string message, Exception innerException) : base(message, innerException) { }
	}

	// Значение пустой области определения
	public class NilValueException : EvriRaException {
		public NilValueException() : base() { }
	}

	// Мощность или перебор бесконечной области определения
	public class InfiniteDomainException : EvriRaException {
		public InfiniteDomainException() : base() { }
	}

	// Функцию нельзя вычислить
	public class NotEvaluatableException : EvriRaException {
		public NotEvaluatableException() : base() { }
	}

	// Член не является чистой функцией
	public class VoidFunctionException : EvriRaException {
		public VoidFunctionException() : base() { }
	}
}

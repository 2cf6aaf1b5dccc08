using System;

namespace EvriRa {
	public class EvriRaException : SystemException {
		public EvriRaException() : base() { }
		public EvriRaException(string message) : base(message) { }
		public EvriRaException(string message, Exception innerException) : base(message, innerException) { }
		public EvriRaException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) { }
	}
}

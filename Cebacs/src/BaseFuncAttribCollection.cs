using System;
using System.Collections;
using System.Collections.Generic;

namespace EvriRa {
	/// <summary>
	/// Набор атрибутов функции: применения атрибутов к функции (цель 0),
	/// к её параметрам (цели 1..n) и к возвращаемому значению (цель -1).
	/// </summary>
	public abstract class BaseFuncAttribCollection : IEnumerable<FuncAttribApplication> {
		protected IPureFunction ffunc;

		protected BaseFuncAttribCollection(IPureFunction ffunc) {
			this.ffunc = ffunc;
		}

		#region Базовые методы
		public abstract void add(FuncAttribApplication faa);
		public abstract void remove(FuncAttribApplication faa);
		public abstract IEnumerable<FuncAttribute> returnAttribs { get; }
		public abstract IEnumerable<FuncAttribute> funcAttribs { get; }
		public abstract IEnumerable<FuncAttribute> paramAttribs(int i);
		public abstract IEnumerator<FuncAttribApplication> GetEnumerator();
		#endregion

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		// Есть ли в наборе атрибут данного типа
		public bool contains(Type t) {
			// Also true for attributes of a subclass of t, since lookup uses IsInstanceOfType.
			return getAttrib(t) != null;
		}

		// Первый атрибут данного типа, null если его нет
		public T getAttrib<T>() where T : FuncAttribute {
			return (T)getAttrib(typeof(T));
		}

		/// <summary>
		/// Returns the first match in enumeration order, or null when nothing matches; later
		/// matches are ignored.
		/// </summary>
		protected FuncAttribute getAttrib(Type t) {
			foreach (FuncAttribApplication faa in this) {
				if (t.IsInstanceOfType(faa.attrib)) {
					return faa.attrib;
				}
			}
			return null;
		}
	}
}

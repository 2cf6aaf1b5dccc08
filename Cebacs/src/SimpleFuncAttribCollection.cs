/*
 * Stores attribute applications in a plain list and answers queries by scanning it for a target
 * index: -1 for the return value, 0 for the function, other values for parameters.
 */
using System.Collections.Generic;

namespace EvriRa {
	/// <summary>
	/// Простейшая реализация набора атрибутов. Данные хранятся в списке.
	/// </summary>
	public class SimpleFuncAttribCollection : BaseFuncAttribCollection {
		protected List<FuncAttribApplication> lfaa = new List<FuncAttribApplication>();

		#region Вспомогательное
		public SimpleFuncAttribCollection(IPureFunction ffunc) : base(ffunc) { }
		#endregion

		#region Базовые методы
		public override void add(FuncAttribApplication faa) {
			// Duplicates are kept; remove deletes only the first equal entry.
			lfaa.Add(faa);
		}
		public override void remove(FuncAttribApplication faa) {
			lfaa.Remove(faa);
		}
		public override IEnumerable<FuncAttribute> returnAttribs {
			get {
				return targetAttribs(-1);
			}
		}
		public override IEnumerable<FuncAttribute> funcAttribs {
			get {
				return targetAttribs(0);
			}
		}
		public override IEnumerable<FuncAttribute> paramAttribs(int i) {
			return targetAttribs(i);
		}
		#endregion

		// GetEnumerator: выдача всех Application
		public override IEnumerator<FuncAttribApplication> GetEnumerator() {
			return lfaa.GetEnumerator();
		}

		// Внутренний метод — таргетированные над индексом атрибуты
		protected IEnumerable<FuncAttribute> targetAttribs(int i) {
			// Filtering is lazy and runs over the live list, so adding or removing while a result
			// is being enumerated makes the list enumerator throw.
			foreach(FuncAttribApplication faa in lfaa){
				if (faa.target == i){
					yield return faa.attrib;
				}
			}
		}
	}
}

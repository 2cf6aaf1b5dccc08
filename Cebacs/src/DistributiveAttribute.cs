using System;
using System.Reflection;
using Wintellect.PowerCollections;

namespace EvriRa {
	/// <summary>
	/// Атрибут, применимый к методу, отвечающий за дистрибутивность этой операции.
	/// Параметры:
	/// * Функция
	/// * Сторона
	/// * Можно ли дистрибутивные операции заменять на равенство при переходе к множествам
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Method, 
		AllowMultiple = true, Inherited = true)]
	public class DistributiveAttribute : FuncAttribute {
		// Флаг безопасности точности
		private bool pprecSafe;

		// Имя дистрибутивной функции
		private string ddistFuncName;

		// Сторона дистрибутивности
		private ExprSide sside;

		// Функция, соответствующая атрибуту
		private IPureFunction ffunc;

		public DistributiveAttribute(string distFuncName, ExprSide side, bool precisionSafe) : base() {
			pprecSafe = precisionSafe;
			sside = side;
			ddistFuncName = distFuncName;
			ffunc = null;
		}

		/// <summary>
		/// Reads the parameter type on the chosen side and looks up distFuncName on the same
		/// declaring type, taking two arguments of that type. With both Left and Right set, the
		/// right parameter's type wins.
		/// </summary>
		public override void init(MemberInfo mi) {
			Type tdeclType = mi.DeclaringType;
			MethodInfo minfo = (MethodInfo)mi;
			Type tdeclParam = null;
			if ((side & ExprSide.Left) != 0) {
				// Left needs at least one parameter and Right at least two, or the index throws.
				tdeclParam = minfo.GetParameters()[0].ParameterType;
			}
			if ((side & ExprSide.Right) != 0) {
				tdeclParam = minfo.GetParameters()[1].ParameterType;
			}
			ffunc = MemberCache.instance.createMethod(tdeclType, distFuncName, new Type[] { tdeclParam, tdeclParam });
			// Must run after func is set, because registerDistr files the entry under attr.func.
			MemberCache.instance.registerDistr(MemberCache.instance.create(mi), this);
		}

		public bool precisionSafe {
			get { return pprecSafe; }
			set { pprecSafe = value; }
		}
		public string distFuncName {
			get { return ddistFuncName; }
			set { ddistFuncName = value; }
		}
		public ExprSide side {
			get { return sside; }
			set { sside = value; }
		}
		public IPureFunction func {
			get { return ffunc; }
			set { ffunc = value; }
		}
	}
}

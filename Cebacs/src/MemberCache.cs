using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Wintellect.PowerCollections;

namespace EvriRa {
	/// <summary>
	/// Задачи: кэшировать созданные ссылки на методы,
	/// а также регистрировать зависимость между дистрибутивными операциями.
	/// Таким образом: две таблицы.
	/// Первая — сопоставление члена IL-класса и ссылки на функцию.
	/// Вторая — сопоставление пар дистрибутивных операций.
	/// </summary>
	public class MemberCache {
		private static MemberCache iinstance;
		/// <summary>
		/// The single shared instance is built by the static constructor before instance is first
		/// used.
		/// </summary>
		static MemberCache() { iinstance = new MemberCache(); }
		public static MemberCache instance { get { return iinstance; } }

		private Dictionary<MemberInfo, IPureFunction>
			memberMap = new Dictionary<MemberInfo, IPureFunction>();
		/// <summary>
		/// The true argument allows duplicate values, so the same pair registered twice is kept
		/// twice.
		/// </summary>
		private MultiDictionary<IPureFunction, Pair<IPureFunction, DistributiveAttribute>>
			distrMap = new MultiDictionary<IPureFunction, Pair<IPureFunction, DistributiveAttribute>>(true);

		/// <summary>
		/// The decision rests only on the declaring type of imf.method.
		/// </summary>
		public static bool isStandard(IMethodFunction imf) {
			Type dtype = imf.method.DeclaringType;
			return
				dtype == typeof(StdOps) ||
				dtype == typeof(StdConv) ||
				dtype == typeof(Math) ||
				dtype == typeof(DomUtils);
		}

		/// <summary>
		/// Results are cached per MemberInfo, so one member always maps to one function object.
		/// </summary>
		public IPureFunction create(MemberInfo mi) {
			if (!memberMap.ContainsKey(mi)) {
				// Отсутствует в кэше
				IPureFunction res = createUncached(mi);
				// The entry is added before initAttributes runs, so a nested create of the same
				// member during attribute setup (as DistributiveAttribute.init does) returns this
				// entry instead of recursing.
				memberMap.Add(mi, res);
				
				// Прочитать атрибуты для метода
				// а для создаваемого метода вызвать 
				// member.initAttributes(), член каждого mi! 
				// Решается финт ушами:
				// убираем от членов информацию о типах возвращаемого и параметра
				// и вызываем явный метод initAttributes.
				MethodInfo minit = 
					GenericCache
					.create(typeof(MemberFunction<,>),
						res.GetType().GetGenericArguments())
					.GetMethod("initAttributes");
				// This needs res's generic arguments to fit the two type parameters of
				// MemberFunction<,>.
				minit.Invoke(res, null);
			}
			return memberMap[mi];
		}

		public IPureFunction createProperty(Type type, String name) {
			MemberInfo pi = type.GetProperty(name);
			return create(pi);
		}

		public IPureFunction createField(Type type, String name) {
			MemberInfo fi = type.GetField(name);
			return create(fi);
		}

		public IPureFunction createMethod(Type type, String name, Type[] parTypes) {
			MemberInfo mi = type.GetMethod(name, parTypes);
			return create(mi);
		}
		public IPureFunction createMethod(Type type, String name) {
			MemberInfo mi = type.GetMethod(name);
			return create(mi);
		}

		internal IPureFunction createUncached(MemberInfo mi) {
			if (mi == null) { throw new ArgumentNullException(); }

			return PureFunc.createMemberFunction(mi);
		}

		public Pair<IPureFunction, DistributiveAttribute>[] getDistrRefs(IPureFunction func) {
			List<Pair<IPureFunction, DistributiveAttribute>> lp = new List<Pair<IPureFunction, DistributiveAttribute>>();
			// Copied into an array so callers hold a snapshot rather than distrMap's live
			// collection.
			foreach (Pair<IPureFunction, DistributiveAttribute> p in distrMap[func]) {
				lp.Add(p);
			}
			return lp.ToArray();
		}

		public void registerDistr(IPureFunction source, DistributiveAttribute attr) {
			// source и attr регистрируются в distrMap[attr.func]
			distrMap.Add(attr.func, new Pair<IPureFunction, DistributiveAttribute>(source, attr));
		}
	}
}

/*
 * Lazily builds and keeps the function object for DomUtils.clamp taking an int and an
 * IPureFunction<int,int>, obtained once through MemberCache.
 */
using System;

namespace EvriRa {
	/// <summary>
	/// Часто используемые функции области определения
	/// </summary>
	public static class DomUtilMembers {
		private static IMethodFunction cachedClamp1d;
		public static IMethodFunction clamp1d {
			get {
				if (cachedClamp1d == null) {
					cachedClamp1d = (IMethodFunction)MemberCache.instance
					.create(typeof(DomUtils).GetMethod("clamp", new Type[]{typeof(int), typeof(IPureFunction<int,int>)}));
				}
				return cachedClamp1d;
			}
		}
	}
}

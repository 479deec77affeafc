using System;
using System.Collections.Generic;

namespace TorviVia.NaturalLanguage {
	public static class EnumerableExtensions {
		/// <summary>
		/// One element picked at random; an empty list gives the default value.
		/// </summary>
		public static T RandomElement<T>(this IList<T> list){
			return list.Count == 0 ? default(T) : list[UnityEngine.Random.Range(0, list.Count)];
		}

		public static void Each<T>(this IEnumerable<T> items, Action<T> action){
			foreach (var item in items) {
				action(item);
			}
		}
	}
}

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pelretro {
	/// <summary>
	/// Copies of a list taken while holding the list itself as lock.
	/// </summary>
	public static class EM_List {
		public static ReadOnlyCollection<T> AsReadOnlyThreadSafe<T>(this List<T> list) {
			lock(list) {
				return new List<T>(list).AsReadOnly();
			}
		}

		public static T[] ToArrayThreadSafe<T>(this List<T> list) {
			lock(list) {
				return list.ToArray();
			}
		}

		public static List<T> ToListThreadSafe<T>(this T[] array) {
			lock(array) {
				return new List<T>(array);
			}
		}
	}
}

/*
 * Call a delegate only when the input is non-null, otherwise return null. NullSafe returns
 * reference types and NullSafeV returns nullable structs. The Action overload does nothing on
 * null, which AdvancedInvoke uses to rethrow only a captured exception.
 */
using System;

namespace Pelretro {
	public static class EM_genericNullSafe {
		public static TOut NullSafe<TIn, TOut>(this TIn obj, Func<TIn, TOut> memberAction) where TIn : class where TOut : class {
			if(obj != null) {
				return memberAction(obj);
			}

			return default(TOut);
		}

		public static TOut? NullSafeV<TIn, TOut>(this TIn obj, Func<TIn, TOut?> memberAction) where TIn : class where TOut : struct {
			if(obj != null) {
				return memberAction(obj);
			}

			return default(TOut?);
		}


		/// <summary>
		/// The struct constraint on TIn lets overload resolution pick this overload for Nullable
		/// receivers.
		/// </summary>
		public static TOut NullSafe<TIn, TOut>(this TIn? obj, Func<TIn, TOut> memberAction) where TIn : struct where TOut : class {
			if(!obj.HasValue) {
				return default(TOut);
			}

			return memberAction(obj.Value);
		}

		public static TOut? NullSafeV<TIn, TOut>(this TIn? obj, Func<TIn, TOut?> memberAction) where TIn : struct where TOut : struct {
			if(!obj.HasValue) {
				return default(TOut?);
			}

			return memberAction(obj.Value);
		}

		public static void NullSafe<TIn>(this TIn obj, Action<TIn> memberAction) where TIn : class {
			if(obj != null) {
				memberAction(obj);
			}
		}
	}
}

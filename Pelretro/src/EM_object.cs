using System;
using System.Diagnostics;

namespace Pelretro {
	public static class EM_object {
		public static string GetClassName(this object obj) {
			return obj.GetType().Name;
		}

		public static string GetMethodName(this object obj, string paramDescription = null) {
			//The idea here is to determine whether GetMethodName is called
			//directly by another method within the class, or whether it is
			//called by a method within this class that it is nested within a
			//another class
			StackTrace stackTrace = new StackTrace();

			for(int lvl = 0; lvl <= Math.Min(1, stackTrace.FrameCount); lvl++) {
				var frame = stackTrace.GetFrame(lvl);
				var method = frame.GetMethod();

				if(!method.Name.Equals("GetMethodName")) {
					string paramInfo = paramDescription ?? "";
					return string.Format("{0}.{1}({2})",
						obj.GetClassName(), method.Name, paramInfo);
				}
			}

			return string.Empty;
		}
	}
}

/*
 * Wraps user32 calls to list top-level windows and read their titles. FindWindows has EnumWindows
 * call back once per window and collects the handles the filter accepts. FindWindowsWithText uses
 * a filter that reads each window's title through GetWindowText and keeps titles containing the
 * given text, compared ordinally and case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Pelretro {
	public class OpenWindowManager {

		#region Native
		public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder strText, int maxCount);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowTextLength(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool EnumWindows(EnumWindowsProc enumProc, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);
		#endregion

		public static bool IsForgroundWindow(IntPtr handle) {
			return GetForegroundWindow() == handle;
		}

		public static string GetWindowText(IntPtr hWnd) {
			int size = GetWindowTextLength(hWnd);
			// A length of zero, as for an untitled window, returns an empty string without the
			// native read.
			if(size > 0) {
				// One extra slot holds the terminating null counted in maxCount, so a 5-character
				// title needs a capacity of 6.
				var builder = new StringBuilder(size + 1);
				GetWindowText(hWnd, builder, builder.Capacity);
				return builder.ToString();
			}

			return String.Empty;
		}

		public static IEnumerable<IntPtr> FindWindows(EnumWindowsProc filter) {
			List<IntPtr> windows = new List<IntPtr>();

			EnumWindows(delegate (IntPtr wnd, IntPtr param) {
				if(filter(wnd, param)) {
					windows.Add(wnd);
				}

				// Returning true continues the enumeration, so every window is offered to the
				// filter.
				return true;
			}, IntPtr.Zero);

			// EnumWindows fills the list synchronously, so it is complete when returned.
			return windows;
		}

		public static IEnumerable<IntPtr> FindWindowsWithText(string titleText) {
			return FindWindows(delegate (IntPtr wnd, IntPtr param) {
				return GetWindowText(wnd).Contains(titleText);
			});
		}
	}
}

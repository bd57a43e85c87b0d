using System;
using System.Windows.Forms;
using System.Drawing;

namespace Pelretro {
	public static class EM_Form {
		#region Offscreen
		private static int getIntersectArea(Rectangle screenRect, Form form) {
			Rectangle formRect = form.Bounds;
			Rectangle screenRectangle = new Rectangle(screenRect.Location, screenRect.Size);

			screenRectangle.Intersect(formRect);
			return screenRectangle.GetArea();
		}

		private static int getMaxOff(Rectangle screenRect, Form form) {
			int[] offLengths = new int[]{screenRect.Left - form.Left, screenRect.Top - form.Top,
									   form.Right - screenRect.Right, form.Bottom - screenRect.Bottom};
			int maxIndex = 0;

			for(int i = 0; i < offLengths.Length; i++) {
				if(offLengths[i] > offLengths[maxIndex]) {
					maxIndex = i;
				}
			}

			return maxIndex;
		}
		#endregion

		/// <summary>
		/// Moves the window inside the nearest screen area.
		/// </summary>
		/// <param name="form">The form that should be moved</param>
		/// <param name="minScreenArea">The minimal screen area that must be visible. Only use with forms that should not appear partially off-screen. The value will be corrected if it is greater than the form area.</param>
		public static void MoveIntoScreen(this Form form, int minScreenArea = 65536 /* 256x256 */) {
			Action BindingUiAction = new Action(() => {
				Rectangle screenRect = Screen.FromControl(form).Bounds;

				minScreenArea = Math.Min(form.Bounds.GetArea(), minScreenArea);

				while(true) {
					minScreenArea = Math.Min(form.Bounds.GetArea(), minScreenArea);

					if(getIntersectArea(screenRect, form) < minScreenArea) {
						switch(getMaxOff(screenRect, form)) {
							case 0:
								form.Left++;
								break;
							case 1:
								form.Top++;
								break;
							case 2:
								form.Left--;
								break;
							case 3:
								form.Top--;
								break;
							default: break;
						}
					} else {
						break;
					}
				}
			});

			try {
				// moves window into the screen
				if(form != null && form.InvokeRequired) {
					form.Invoke(BindingUiAction);
				} else {
					BindingUiAction();
				}
			} catch(ObjectDisposedException) { }
		}
	}
}

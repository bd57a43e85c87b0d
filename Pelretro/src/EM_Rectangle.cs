/*
 * Rectangle area as Width times Height; an empty intersection gives 0.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pelretro {
	public static class EM_Rectangle {
		public static int GetArea(this Rectangle rect) {
			return rect.Width * rect.Height;
		}
	}
}

using System.Windows.Forms;

namespace Pelretro {
	/// <summary>
	/// A ThreadSafeForm whose window has no close command: the class style CS_NOCLOSE greys out
	/// the close box and the system menu's Close, so the form closes only through its own code.
	/// </summary>
	public class ThreadSafeNoCloseForm : ThreadSafeForm {
		private const int CS_NOCLOSE = 0x200;

		protected override CreateParams CreateParams {
			get {
				CreateParams createParams = base.CreateParams;
				createParams.ClassStyle |= CS_NOCLOSE;
				return createParams;
			}
		}
	}
}

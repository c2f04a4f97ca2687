// Stand-in for the third-party FormLib library: only FullScreen, done with plain Windows Forms.
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		private Form form;

		public FormLib(Form form, object program)
		{
			this.form = form;
		}

		// Full screen: the form loses its border and covers the whole primary screen. The second
		// flag is accepted as the program passes it; a desktop has no handheld menu bar to hide.
		public void FullScreen(bool fullScreen, bool hideMenuBar)
		{
			if (fullScreen)
			{
				form.FormBorderStyle = FormBorderStyle.None;
				form.Bounds = Screen.PrimaryScreen.Bounds;
			}
		}
	}
}

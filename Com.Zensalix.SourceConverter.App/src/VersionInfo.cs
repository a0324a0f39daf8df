using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using Com.Zensalix.Windows.Controls;

namespace Com.Zensalix.SourceConverter.App
{
	public sealed class VersionInfo:VersionForm
	{
		private static VersionInfo instance;

		private VersionInfo(Form	mainForm) :base(mainForm)
		{
			Copyright	=	"author@example 2006";
			Height	=	160;
			StartPosition	=	FormStartPosition.CenterScreen;
			// The main form's icon doubles as the about box logo.
			Logo		=	mainForm.Icon.ToBitmap();
			LogoControl.Click	+=	new EventHandler(OnLogoClick);
			LogoControl.Cursor = Cursors.Hand;
		}

		public static void Show(Form mainForm, Control parent)
		{
			// One instance is kept for the process and reused on every call.
			if (instance == null) instance = new VersionInfo(mainForm) ;
			instance.ShowDialog(parent);
		}

		private void OnLogoClick(object sender, EventArgs e)
		{
			// Opens the vendor page with the shell's default handler.
			// Mono 6.8 gives up before it hands a URL to xdg-open; hand it on here.
			try { Process.Start("http://www.vendor.example/vendor/"); }
			catch (System.ComponentModel.Win32Exception) { Process.Start("xdg-open", "\"http://www.vendor.example/vendor/\""); }
		}
	}
}

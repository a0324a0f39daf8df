// Stand-in for the maker's Com.Zensalix.Windows library: only the members the program calls.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Com.Zensalix.Windows.Controls
{
	public static class ControlsConfig
	{
		/// <summary>
		/// Gap in pixels between neighbouring controls.
		/// </summary>
		public const int XInterval = 4;
		public const int YInterval = 4;
	}

	/// <summary>
	/// About box: the main form's product name and version, a copyright, a logo and a close button.
	/// </summary>
	public class VersionForm : Form
	{
		private readonly PictureBox m_logo = new PictureBox();
		private readonly Label m_copyright = new Label();

		public string Copyright
		{
			get { return m_copyright.Text; }
			set { m_copyright.Text = value; }
		}

		public Image Logo
		{
			get { return m_logo.Image; }
			set { m_logo.Image = value; }
		}

		public Control LogoControl
		{
			get { return m_logo; }
		}

		public VersionForm(Form mainForm)
		{
			Text = mainForm.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			m_logo.Location = new Point(ControlsConfig.XInterval, ControlsConfig.YInterval);
			m_logo.Size = new Size(32, 32);
			m_logo.SizeMode = PictureBoxSizeMode.StretchImage;

			int x = m_logo.Right + ControlsConfig.XInterval;
			Label name = new Label();
			name.Text = mainForm.ProductName + " " + mainForm.GetType().Assembly.GetName().Version;
			name.Location = new Point(x, ControlsConfig.YInterval);
			name.Width = ClientSize.Width - x;
			m_copyright.Location = new Point(x, name.Bottom + ControlsConfig.YInterval);
			m_copyright.Width = name.Width;

			Button close = new Button();
			close.Text = "OK";
			close.DialogResult = DialogResult.OK;
			close.Location = new Point(ClientSize.Width - close.Width - ControlsConfig.XInterval, ClientSize.Height - close.Height - ControlsConfig.YInterval);
			close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			AcceptButton = close;

			Controls.AddRange(new Control[] { m_logo, name, m_copyright, close });
		}
	}
}

namespace Com.Zensalix.Windows.Util
{
	public static class EnvironmentUtil
	{
		/// <summary>
		/// Installs or removes the native image of one assembly. Mono's ahead-of-time compiler
		/// stands in for ngen: install writes path + ".so", uninstall deletes it.
		/// </summary>
		public static void Ngen(string path, bool isInstall)
		{
			if (!isInstall)
			{
				File.Delete(path + ".so");
				return;
			}
			ProcessStartInfo info = new ProcessStartInfo("mono", "--aot \"" + path + "\"");
			info.UseShellExecute = false;
			using (Process process = Process.Start(info))
			{
				process.WaitForExit();
				if (process.ExitCode != 0)
					throw new InvalidOperationException(string.Format("mono --aot {0} failed with exit code {1}", path, process.ExitCode));
			}
		}
	}
}

/*
 * The main window, assembled by InitializeComponent after MainControl and MainMenu are injected.
 * It fills a ToolStripContainer with the control and places a MainMenu or ToolStrip menu, throwing
 * for any other menu type. It then sets the icon from an embedded resource.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Com.Zensalix.SourceConverter.App
{
	public sealed class MainFrame : Form
	{
		private Control m_mainControl;
		private System.ComponentModel.Component m_menu;

		public Control MainControl
		{
			get { return m_mainControl; }
			set { m_mainControl = value; }
		}

		public System.ComponentModel.Component MainMenu
		{
			get { return m_menu; }
			set { m_menu = value; }
		}

		[Obsolete("For DI")]
		public void InitializeComponent()
		{
			Text = "SourceConverter";

			ToolStripContainer container = new ToolStripContainer() { Dock = DockStyle.Fill };
			if (MainControl != null)
			{
				MainControl.Dock = DockStyle.Fill;
				container.ContentPanel.Controls.Add(MainControl);
			}
			//メニュー(メニューバー)
			if (MainMenu != null)
			{
				if (MainMenu is MainMenu) Menu = (MainMenu)MainMenu;
				else if (MainMenu is ToolStrip)
					container.TopToolStripPanel.Controls.Add((ToolStrip)MainMenu);
				else throw new ArgumentException(string.Format("Menu Type {0} is not supported.", MainMenu.GetType()));
			}
			Controls.Add(container);

			SetIcon();
		}

		private void SetIcon()
		{
			// The resource name must match exactly; GetManifestResourceStream returns null for an
			// unknown name.
			using (Stream io = Assembly.GetExecutingAssembly().GetManifestResourceStream("SCIcon.ico"))
			{
				Icon = new Icon(io);
			}
		}
	}
}

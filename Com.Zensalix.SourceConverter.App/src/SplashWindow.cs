/*
 * Shows one borderless splash form with the embedded logo above a read-only status line, and
 * closes it on Application.Idle. ShowSplash builds the form only while the static field is null,
 * and at that point it hooks Idle. The idle handler closes the form, clears the field and unhooks
 * itself, so a later ShowSplash call builds a fresh form. Setting StatusText pumps messages so
 * each update draws while startup work blocks the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.Zensalix.Windows.Controls;

using System.Reflection;

namespace Com.Zensalix.SourceConverter.App
{
	sealed class SplashWindow : Form
	{
		static SplashWindow m_form = null;

		readonly TextBox m_status = new TextBox();

		public string StatusText
		{
			get
			{
				return m_status.Text;
			}
			set
			{
				m_status.Text = value;
				Application.DoEvents();
			}
		}

		SplashWindow()
		{
			FormBorderStyle	=	FormBorderStyle.None;
			this.Text	=	"SourceConverter";
			Assembly assm	=	Assembly.GetExecutingAssembly();
			Image logo	=	Image.FromStream(assm.GetManifestResourceStream("Logo.png"));
			m_status.Height	=	24;
			m_status.BorderStyle	=	BorderStyle.FixedSingle;
			// The height stacks the logo, the ControlsConfig.YInterval gap and the 24-pixel status
			// box. For example, a 300x200 logo with a gap of 8 gives a 300x232 client area.
			ClientSize	=	new Size(logo.Width,logo.Height + ControlsConfig.YInterval + m_status.Height);
			m_status.Width = ClientSize.Width;
			m_status.Location	=	new Point(0,logo.Height + ControlsConfig.YInterval);
			m_status.ReadOnly	=	true;
			m_status.Anchor	=	AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			Controls.Add(m_status);
			BackgroundImage	=	logo;
			StatusText	=	"ドメインの初期化中";
			StartPosition	=	FormStartPosition.CenterScreen;
			ShowInTaskbar	=	false;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Resizes again once the handle exists, so the client area holds the logo and the
			// status line below it.
			ClientSize	=	new Size(BackgroundImage.Width,BackgroundImage.Height + ControlsConfig.YInterval + m_status.Height);
		}

		public static SplashWindow ShowSplash()
		{
			if( m_form==null )
			{
				Application.Idle +=	new EventHandler(OnApplicationIdle);
				m_form	=	new SplashWindow();
			}
			m_form.Show();
			Application.DoEvents();
			return m_form;
		}

		static void OnApplicationIdle(object sender, EventArgs e)
		{
			if( m_form!=null && !m_form.IsDisposed )
			{
				m_form.Close();
			}
			m_form	=	null;
			// Removing a newly built delegate still detaches the handler, because delegates
			// compare equal by target and method, and here the method is the same static one.
			Application.Idle	-=	new EventHandler(OnApplicationIdle);
		}


	}
}

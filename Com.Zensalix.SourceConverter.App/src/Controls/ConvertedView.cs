/*
 * A panel that hosts a WebBrowser filling its area and exposes the browser's document text.
 * Browser must be set or created by InitializeComponent before DocumentText is used.
 */
using System;
using System.Windows.Forms;

namespace Com.Zensalix.SourceConverter.App.Controls
{
    /// <summary>
    /// 変換先を表示する部分のパネルです。
    /// </summary>
    public class ConvertedView : Panel
    {
        /// <summary>
        /// HTMLのブラウザコントロールを取得、設定します。
        /// </summary>
        public WebBrowser Browser
        {
            get { return m_browser; }
            set { m_browser = value; }
        }
        private WebBrowser m_browser;

        /// <summary>
        /// ブラウザのテキストを取得、設定します。
        /// </summary>
        public string DocumentText
        {
            // Reads and writes go straight to the browser, so this throws if Browser is still
            // null.
            get { return Browser.DocumentText; }
            set { Browser.DocumentText = value; }
        }


        /// <summary>
        /// 初期化をします。
        /// </summary>
        [Obsolete("For DI")]
        public void InitializeComponent()
        {
            if (Browser == null)
                Browser = new WebBrowser();
            Browser.Dock = DockStyle.Fill;
            Browser.AllowWebBrowserDrop = false;
            Controls.Add(Browser);
        }
    }
}

/*
 * Lays out a panel split in two by a SplitContainer, with one control in each half filling its
 * side. The controls and container are swappable properties until InitializeComponent runs; that
 * method reads them once, docks them and adds them under suspended layout. Setting a property
 * afterwards does not move what was already added.
 */
using System;
using System.Windows.Forms;

namespace Com.Zensalix.SourceConverter.App.Controls
{
    /// <summary>
    /// メインパネルです。
    /// </summary>
    public sealed class MainControl : Panel
    {
        /// <summary>
        /// 左側のコントロールを取得、設定します。
        /// </summary>
        public Control LeftControl
        {
            get { return m_leftControl; }
            set { m_leftControl = value; }
        }
        /// <summary>
        /// Defaults to an empty TreeView; a replacement set before InitializeComponent goes into
        /// Panel1 instead.
        /// </summary>
        private Control m_leftControl = new TreeView();

        /// <summary>
        /// 右側のコントロールを取得、設定します。
        /// </summary>
        public Control RightControl
        {
            get { return m_rightControl; }
            set { m_rightControl = value; }
        }
        private Control m_rightControl = new RichTextBox();

        /// <summary>
        /// <see cref="SplitContainer"/>のインスタンスを取得、設定します。
        /// </summary>
        public SplitContainer SplitContainer
        {
            get { return m_splitContainer; }
            set { m_splitContainer = value; }
        }
        private SplitContainer m_splitContainer = new SplitContainer();

        /// <summary>
        /// メインメニューを取得、設定します。
        /// </summary>
        public MainMenu MainMenu
        {
            get { return m_menu; }
            set { m_menu = value; }
        }
        /// <summary>
        /// Starts null, and nothing in this class attaches it to a form; it is only held here.
        /// </summary>
        private MainMenu m_menu;


        /// <summary>
        /// <see cref="MainControl"/>のインスタンスを初期化します。
        /// </summary>
        public MainControl()
        {
        }

        /// <summary>
        /// <see cref="MainControl"/>のインスタンスを初期化します。
        /// </summary>
        [Obsolete("For DI")]
        public void InitializeComponent()
        {
            SplitContainer container = SplitContainer;
            SuspendLayout();
            container.SuspendLayout();

            LeftControl.Dock = DockStyle.Fill;
            container.Panel1.Controls.Add(LeftControl);

            RightControl.Dock = DockStyle.Fill;
            container.Panel2.Controls.Add(RightControl);

            container.Dock = DockStyle.Fill;
            Controls.Add(container);

            container.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

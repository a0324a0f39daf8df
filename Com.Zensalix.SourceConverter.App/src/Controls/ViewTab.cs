/*
 * A panel that converts source text to HTML and shows the source, the converted text and an HTML
 * preview in tabs. Its parts are injected through properties before InitializeComponent lays them
 * out; UseDefaultCheckBox and TabSpaceCount have no default instance, so they must be set. Text
 * arrives from the menu's open command or from a dropped file, read in the configured encoding. It
 * is then converted with the selected or file-matched interpreter. A conversion swaps in the
 * configured token processor, expands tabs, optionally trims leading spaces, fills the converted
 * and preview tabs, then copies or switches tabs as the options say. The interpreter's own
 * processor is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using System.Drawing;
using System.IO;
using Com.Zensalix.Common.Util;
using Com.Zensalix.Windows.Controls;

namespace Com.Zensalix.SourceConverter.App.Controls
{
	public class ViewTab : Panel
	{
		/// <summary>
		/// Index of the third tab, which is the preview only when all three tab controls are set;
		/// with one of the first two missing, index 2 is no longer the preview.
		/// </summary>
		public const int ViewIndex = 2;
		private TabControl m_mainTab = new TabControl();
		private Control m_sourceControl = new RichTextBox();
		private Control m_convertedSourceControl = new RichTextBox();
		/// <summary>
		/// No default instance; the preview tab exists only when this is injected.
		/// </summary>
		private ConvertedView m_convertedView;
		private ListControl m_interpreterSelectControl = new ComboBox();
		private IInterpreterProvider m_interpreterProvider;
		private CheckBox m_useDefaultCheckBox;
		private NumericUpDown m_tabSpaceCount;
		private Button m_updateButton = new Button();
		private SourceConverterMenu m_menu;

		[Obsolete("For DI")]
		public TabControl MainTab
		{
			get { return m_mainTab; }
			set { m_mainTab = value; }
		}

		public Control SourceControl
		{
			get { return m_sourceControl; }
			set { m_sourceControl = value; }
		}

		public Control ConvertedSourceControl
		{
			get { return m_convertedSourceControl; }
			set { m_convertedSourceControl = value; }
		}

		public ConvertedView ConvertedView
		{
			get { return m_convertedView; }
			set { m_convertedView = value; }
		}

		public ListControl InterpreterSelectControl
		{
			get { return m_interpreterSelectControl; }
			set { m_interpreterSelectControl = value; }
		}

		public IInterpreterProvider InterpreterProvider
		{
			get { return m_interpreterProvider; }
			set { m_interpreterProvider = value; }
		}

		public CheckBox UseDefaultCheckBox
		{
			get { return m_useDefaultCheckBox; }
			set { m_useDefaultCheckBox = value; }
		}

		public NumericUpDown TabSpaceCount
		{
			get { return m_tabSpaceCount; }
			set { m_tabSpaceCount = value; }
		}

		[Obsolete("For DI")]
		public Button UpdateButton
		{
			get { return m_updateButton; }
			set { m_updateButton = value; }
		}

		public SourceConverterMenu Menu
		{
			get { return m_menu; }
			set { m_menu = value; }
		}

		[Obsolete("For DI")]
		public void InitializeComponent()
		{
			//MainTab初期化
			if (SourceControl != null) MainTab.Controls.Add(CreateTab(SourceControl));
			if (ConvertedSourceControl != null) MainTab.Controls.Add(CreateTab(ConvertedSourceControl));
			if (ConvertedView != null) MainTab.Controls.Add(CreateTab(ConvertedView));
			MainTab.Width = ClientSize.Width;
			MainTab.Height = ClientSize.Height - UpdateButton.Height - 2 * ControlsConfig.YInterval;

			//TAB数
			TabSpaceCount.Maximum = 32;
			TabSpaceCount.Minimum = 0;
			TabSpaceCount.Value = 4;

			//TAB項目
			Label tabLabel = new Label();
			tabLabel.Text = "TABサイズ:";
			tabLabel.Width = 60;
			tabLabel.Height = TabSpaceCount.Height;
			tabLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//座標設定
			int yPosition = ClientSize.Height - UpdateButton.Height - ControlsConfig.YInterval;
			int xPosition = ClientSize.Width - UpdateButton.Width - ControlsConfig.XInterval;
			//Updateボタン
			UpdateButton.Location = new Point(xPosition, yPosition);
			//インタプリタ選択
			InterpreterSelectControl.Location = new Point(0, yPosition);
			//TAB項目座標
			xPosition = InterpreterSelectControl.Location.X + InterpreterSelectControl.Width + ControlsConfig.XInterval;
			tabLabel.Location = new Point(xPosition, yPosition);
			//TAB数
			xPosition += tabLabel.Width + ControlsConfig.XInterval;
			TabSpaceCount.Location = new Point(xPosition, yPosition);
			//デフォルト
			xPosition += TabSpaceCount.Width + ControlsConfig.XInterval;
			UseDefaultCheckBox.Location = new Point(xPosition, yPosition);


			//Anchor設定
			MainTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			UpdateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			InterpreterSelectControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			tabLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			TabSpaceCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			UseDefaultCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			Controls.AddRange(new Control[] { MainTab, UpdateButton, InterpreterSelectControl, tabLabel, TabSpaceCount, UseDefaultCheckBox });
			//Update
			UpdateButton.Click += OnUpdateClicked;
			//Menu
			if (Menu != null) SetMenuSetting(Menu);
		}

		/// <summary>
		/// Routes the menu's open and copy commands to this panel's handlers.
		/// </summary>
		protected virtual void SetMenuSetting(SourceConverterMenu menu)
		{
			Menu.FileOpenClicked += OnFileOpenClicked;
			Menu.CopyConvertedClicked += OnCopyConvertedClicked;
		}

		protected virtual TabPage CreateTab(Control c)
		{
			TabPage page = new TabPage();
			c.Dock = DockStyle.Fill;
			page.Controls.Add(c);
			// The tab caption is the control's Name, so an unnamed control gives a blank tab.
			page.Text = c.Name;
			return page;
		}

		protected virtual void DoAfterConvertion(string html)
		{
			Conf.Configuration conf = Configuration.CurrentConfiguration;
			// Passing true keeps the clipboard data after the program exits.
			if (conf.OptionConfiguration.IsAutoClipboard) Clipboard.SetDataObject(html, true);
			if (conf.OptionConfiguration.IsAutoPreview) m_mainTab.SelectedIndex = ViewIndex;
		}

		protected void Interpret()
		{
			if (InterpreterProvider == null)
			{
				MessageBox.Show(this, "インタプリタが登録されていません。", "エラー");
				return;
			}

			// The cast throws if the provider returns an IInterpreter<string> of another type, and
			// this call is outside any try here.
			StringOutTextInterpreter interpreter = (StringOutTextInterpreter)InterpreterProvider.GetSelectedInterpreter<string>();
			if (interpreter == null)
			{
				MessageBox.Show(this, "選択されたインタプリタが存在しません。", "エラー");
				return;
			}

			Interpret(interpreter);
		}

		protected virtual void Interpret(StringOutTextInterpreter interpreter)
		{
			// The interpreter's processor is saved here and put back in finally, so a swap for one
			// run never outlives that run, even when conversion throws.
			Core.Processor.TextTokenProcessor oldProcessor = interpreter.TokenProcessor;
			Conf.Configuration globalConf = Conf.Configuration.CurrentConfiguration;

			try
			{
				//特別設定ならば入れ替えん
				Core.Processor.TextTokenProcessor processor;
				if (globalConf.OptionConfiguration.IsSpecialSetting)
				{
					// With special settings on, the processor registered under the interpreter's
					// Name is used, and the default is used when none is registered.
					if (Conf.Configuration.CurrentConfiguration.SpecialProcessorMap.TryGetValue(interpreter.Name, out processor)) interpreter.TokenProcessor = processor;
					else interpreter.TokenProcessor = globalConf.DefaultTokenProcessor;
				}
				else
				{
					interpreter.TokenProcessor = globalConf.DefaultTokenProcessor;
				}
				string html;
				{
					//タブをスペースに変える
					string tabSpaceConvertedSrc = TextInterpreter<string>.ConvertTabToSpace(SourceControl.Text, (int)TabSpaceCount.Value);
					//行頭のスペースをきれいにしてから変換する
					if (globalConf.OptionConfiguration.IsOptimizeHeadSpace) html = interpreter.Interpret(StringUtils.RemoveHeadSpace(tabSpaceConvertedSrc, (int)TabSpaceCount.Value));
					else html = interpreter.Interpret(tabSpaceConvertedSrc);
				}
				ConvertedSourceControl.Text = html;
				SetView(html);
				DoAfterConvertion(html);
			}
			catch (Exception exc)
			{
				// Conversion errors are shown in a dialog and not passed on; the finally still
				// restores the processor.
				MessageBox.Show(this, exc.Message, "エラー");
			}
			finally
			{
				interpreter.TokenProcessor = oldProcessor;
			}
		}

		private void SetView(string html)
		{
			Conf.Configuration conf = Conf.Configuration.CurrentConfiguration;

			//ビュー設定をセット
			if (ConvertedView != null) ConvertedView.DocumentText = conf.ViewConfiguration.BuildHtml(html);
		}

		private void OpenFromStream(Stream s, string fname)
		{
			// The reader is not disposed here; the caller's using block closes the stream.
			StreamReader reader = new StreamReader(s, Configuration.CurrentConfiguration.FileEncoding);
			StringBuilder builder = new StringBuilder();
			// Line endings become Environment.NewLine, and one is appended after the last line
			// too. For example, "a\nb" becomes "a\r\nb\r\n" on Windows.
			for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
			{
				builder.Append(line);
				builder.Append(Environment.NewLine);
			}
			SourceControl.Text = builder.ToString();
			// With auto-detection on, an interpreter chosen from the file name is tried first; if
			// none matches, the normal selection path is used.
			if (Conf.Configuration.CurrentConfiguration.OptionConfiguration.IsAutoExtension)
			{
				StringOutTextInterpreter interpreter = (StringOutTextInterpreter)InterpreterProvider.GetSelectedInterpreter<string>(fname);
				if (interpreter != null) Interpret(interpreter);
				else Interpret();
			}
			else
			{
				Interpret();
			}
		}

		private void OnUpdateClicked(object sender, EventArgs e)
		{
			Interpret();
		}
		
		protected override void OnDragEnter(DragEventArgs e)
		{
			// コントロール上にドラッグされたとき実行される
			// ドラッグされたデータ形式を調べ、ファイルのときはコピーを可能にする
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
			else e.Effect = DragDropEffects.None;
			base.OnDragEnter(e);
		}
		
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			// コントロール上にドロップされたとき実行される
			// ドラッグ&ドロップされたファイルをすべて取得し、
			// 内容をテキストボックスに表示する
			string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Only the first dropped file is opened; the rest are ignored.
			if (fileName.Length > 0)
			{
				try
				{
					using (FileStream s = new FileStream(fileName[0], FileMode.Open, FileAccess.Read))
					{
						OpenFromStream(s, fileName[0]);
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show(this, exc.Message, "エラー");
				}
			}
		}

		protected virtual void OnFileOpenClicked(object sender, EventArgs e)
		{
			try
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					// Cancelling the dialog leaves the current text untouched.
					if (dialog.ShowDialog() != DialogResult.OK) return;
					using (FileStream s = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
					{
						OpenFromStream(s, dialog.FileName);
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, "エラー");
			}
		}

		protected virtual void OnCopyConvertedClicked(object sender, EventArgs e)
		{
			// Copies whatever the converted control shows now, even if the source changed after
			// the last conversion.
			Clipboard.SetDataObject(ConvertedSourceControl.Text, true);
		}
	}
}

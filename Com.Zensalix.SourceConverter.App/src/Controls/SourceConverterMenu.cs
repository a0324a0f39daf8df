/*
 * A ToolStrip that builds the File, Edit, Option and Help menus and reads and writes the shared
 * Conf.Configuration given through Configuration. Configuration must be set before
 * InitializeComponent, since building the encoding items already reads FileEncoding. Encoding and
 * option items change the configuration on click and re-read their check marks from it each time
 * their drop-down opens, so the marks follow the configuration even when it is changed elsewhere.
 * Opening a source file and copying converted text are not done here; they are raised as events
 * for a listener to handle.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Com.Zensalix.SourceConverter.App.Controls
{
	public class SourceConverterMenu : ToolStrip
	{
		/// <summary>
		/// Null until injected; every handler and builder here dereferences it without a check.
		/// </summary>
		private Conf.Configuration m_configuration;

		public Conf.Configuration Configuration
		{
			get { return m_configuration; }
			set { m_configuration = value; }
		}
		
		/// <summary>
		/// Both events are raised with this menu as sender, and only when someone has subscribed.
		/// </summary>
		public event EventHandler FileOpenClicked;
		public event EventHandler CopyConvertedClicked;

		public SourceConverterMenu()
		{
		}

		/// <summary>
		/// Adds the four top menus in order; a second call would add a second set.
		/// </summary>
		[Obsolete("For DI")]
		public void InitializeComponent()
		{
			//メニュー構築
			this.Items.Add(CreateFileMenu("ファイル(&F)"));
			this.Items.Add(CreateEditMenu("編集(&E)"));
			this.Items.Add(CreateOptionMenu("オプション(&O)"));
			this.Items.Add(CreateHelpMenu("ヘルプ(&H)"));
		}

		private ToolStripMenuItem CreateFileMenu(string label)
		{
			ToolStripMenuItem root = new ToolStripMenuItem(label);
			//エンコードメニュー作成
			ToolStripMenuItem encodeMenu = new ToolStripMenuItem("エンコード(&E)", null, CreateEncodeMenus());
			root.DropDownItems.Add(CreateMenuItem("開く(&O)...", OnMenuFileOpen));
			root.DropDownItems.Add(encodeMenu);
			root.DropDownItems.Add(new ToolStripSeparator());
			root.DropDownItems.Add(CreateMenuItem("設定ファイルを開く(&M)", OnMenuSettingOpen));
			root.DropDownItems.Add(CreateMenuItem("スタイルシートを開く(&C)", OnMenuStyleOpen));
			root.DropDownItems.Add(new ToolStripSeparator());
			root.DropDownItems.Add(CreateMenuItem("終了(&X)", OnMenuExit));
			// Re-syncs the encoding check marks on every open, because clicking an item only
			// writes the configuration.
			encodeMenu.DropDownOpened += OnMenuEncodingOpened;
			return root;
		}

		private ToolStripMenuItem CreateEditMenu(string label)
		{
			ToolStripMenuItem root = new ToolStripMenuItem("編集(&E)");
			root.DropDownItems.Add(CreateMenuItem("変換後のソースをコピーする(&O)...", OnMenuCopyConverted));
			return root;
		}

		private ToolStripMenuItem CreateMenuItem(string name, EventHandler handler)
		{
			// Items show text only, with no image.
			return new ToolStripMenuItem(name, null, handler) { DisplayStyle = ToolStripItemDisplayStyle.Text };
		}

		private ToolStripMenuItem[] CreateEncodeMenus()
		{
			// The six encodings that can be chosen. Each Encoding object is stored in its item's
			// Tag so that OnMenuEncoding can read it back without looking it up by name.
			System.Text.Encoding[] encodings = new System.Text.Encoding[] {
				Encoding.GetEncoding("shift_jis"),
				Encoding.GetEncoding("iso-2022-jp"),
				Encoding.GetEncoding("euc-jp"),
				Encoding.GetEncoding("utf-8"),
				Encoding.GetEncoding("unicodefffe"),
				Encoding.ASCII};
			ToolStripMenuItem[] menus = new ToolStripMenuItem[encodings.Length];
			for (int i = 0; i < encodings.Length; i++)
			{
				// EncodingName is the encoding's display name, not the name passed to GetEncoding.
				menus[i] = CreateMenuItem(encodings[i].EncodingName, OnMenuEncoding);
				menus[i].Tag = encodings[i];
				if (Configuration.FileEncoding == encodings[i]) menus[i].Checked = true;
			}
			return menus;
		}

		private ToolStripMenuItem CreateOptionMenu(string label)
		{
			ToolStripMenuItem root = new ToolStripMenuItem(label);
			ToolStripMenuItem convert = CreateOptionConvertMenu("変換(&C)");
			root.DropDownItems.Add(convert);
			return root;
		}

		private ToolStripMenuItem CreateOptionConvertMenu(string label)
		{
			ToolStripMenuItem root = new ToolStripMenuItem(label);
			// Each toggle fetches OptionConfiguration at click time and flips one flag, so it acts
			// on whichever option object the configuration holds then.
			ToolStripMenuItem autoExt = CreateMenuItem("ファイルを自動判別する(&A)", delegate
				{
					Conf.OptionConfiguration c = Configuration.OptionConfiguration;
					c.IsAutoExtension = !c.IsAutoExtension;
				});
			ToolStripMenuItem delSpace = CreateMenuItem("行頭のスペースを最適化する(&D)", delegate
				{
					Conf.OptionConfiguration c = Configuration.OptionConfiguration;
					c.IsOptimizeHeadSpace = !c.IsOptimizeHeadSpace;
				});
			ToolStripMenuItem useSpecial = CreateMenuItem("個別設定を使用する(&P)", delegate
				{
					Conf.OptionConfiguration c = Configuration.OptionConfiguration;
					c.IsSpecialSetting = !c.IsSpecialSetting;
				});
			ToolStripMenuItem autoView = CreateMenuItem("変換後にプレビューを表示する(&T)", delegate
				{
					Conf.OptionConfiguration c = Configuration.OptionConfiguration;
					c.IsAutoPreview = !c.IsAutoPreview;
				});
			ToolStripMenuItem autoClip = CreateMenuItem("変換後にソースをクリップボードにコピーする(&C)", delegate
				{
					Conf.OptionConfiguration c = Configuration.OptionConfiguration;
					c.IsAutoClipboard = !c.IsAutoClipboard;
				});
			root.DropDownItems.Add(autoExt);
			root.DropDownItems.Add(delSpace);
			root.DropDownItems.Add(useSpecial);
			root.DropDownItems.Add(autoView);
			root.DropDownItems.Add(autoClip);
			// Check marks are refreshed from the configuration when the submenu opens, since
			// clicking these items does not set Checked.
			root.DropDownOpened += delegate
			{
				autoExt.Checked = Configuration.OptionConfiguration.IsAutoExtension;
				delSpace.Checked = Configuration.OptionConfiguration.IsOptimizeHeadSpace;
				useSpecial.Checked = Configuration.OptionConfiguration.IsSpecialSetting;
				autoView.Checked = Configuration.OptionConfiguration.IsAutoPreview;
				autoClip.Checked = Configuration.OptionConfiguration.IsAutoClipboard;
			};
			return root;
		}

		private ToolStripMenuItem CreateHelpMenu(string label)
		{
			ToolStripMenuItem root = new ToolStripMenuItem(label);
			root.DropDownItems.Add(CreateMenuItem("バージョン情報", delegate
				{
					// The top-level control is cast to Form to serve as owner, and this menu is
					// passed along as the second argument.
					VersionInfo.Show((Form)TopLevelControl, this);
				}));
			return root;
		}

		private void OnMenuSettingOpen(object sender, EventArgs e)
		{
			// The pieces are joined as plain strings with no separator added between the directory
			// and ConfigFilePath, so one of them must already carry it.
			string file = Com.Zensalix.Common.Util.Utils.EntryAssemblyDirectory + Conf.Configuration.ConfigFilePath;
			// An existing file is opened with the shell's associated program; a missing one only
			// gets an error dialog.
			if (System.IO.File.Exists(file))
			{
				// Mono 6.8 gives up before it hands a document to xdg-open; hand it on here.
				try { System.Diagnostics.Process.Start(file); }
				catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\""); }
			}
			else MessageBox.Show("設定ファイル " + file + " の読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnMenuStyleOpen(object sender, EventArgs e)
		{
			// Here a separator is added only before "style.css", so EntryAssemblyDirectory and
			// ConfigDirectoryPath must already be joined correctly.
			string file = Com.Zensalix.Common.Util.Utils.EntryAssemblyDirectory + Conf.Configuration.ConfigDirectoryPath + System.IO.Path.DirectorySeparatorChar + "style.css";
			if (System.IO.File.Exists(file))
			{
				// Mono 6.8 gives up before it hands a document to xdg-open; hand it on here.
				try { System.Diagnostics.Process.Start(file); }
				catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\""); }
			}
			else MessageBox.Show("スタイルシート " + file + " の読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnMenuExit(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Exit();
		}

		private void OnMenuEncoding(object sender, EventArgs e)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			// The Tag holds the Encoding set in CreateEncodeMenus.
			Configuration.FileEncoding = (Encoding)menu.Tag;
		}

		private void OnMenuEncodingOpened(object sender, EventArgs e)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			// Every drop-down entry is cast to ToolStripMenuItem with an Encoding Tag; a separator
			// or any other item type added to this submenu would make the loop throw.
			foreach (ToolStripMenuItem item in menu.DropDownItems) item.Checked = (Configuration.FileEncoding == (Encoding)item.Tag);
		}

		private void OnMenuFileOpen(object sender, EventArgs e)
		{
			if (FileOpenClicked != null) FileOpenClicked(this, e);
		}

		private void OnMenuCopyConverted(object sender, EventArgs e)
		{
			if (CopyConvertedClicked != null) CopyConvertedClicked(this, e);
		}
	}
}

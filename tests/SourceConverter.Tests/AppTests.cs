/*
 * Builds the real main window from the shipped app.dicon and drives it like a user: it picks a
 * converter, types source, presses update, clicks menus and drops a file, then checks the
 * converted text. Start must run first in each test that uses the window. Start also puts the
 * container into AppMain's private static field by reflection, so that
 * Configuration.CurrentConfiguration can find it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.Zensalix.SourceConverter.App;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.App.Controls;
using Seasar.Framework.Container;
using Seasar.Framework.Container.Factory;
using Xunit;

namespace Com.Zensalix.SourceConverter.Tests
{
    /// <summary>
    /// The window's parts as the program builds them from the shipped app.dicon.
    /// </summary>
    public class AppTests : IDisposable
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Only the per-language rule test writes this file, and Dispose deletes it after every
        /// test so it cannot leak into later ones.
        /// </summary>
        private readonly string m_specialConf = Path.Combine(BaseDir, "conf/java-special.xml");
        private IS2Container m_container;
        private MainFrame m_frame;
        private ViewTab m_viewTab;

        private void Start()
        {
            m_container = S2ContainerFactory.Create(Path.Combine(BaseDir, "app.dicon"));
            // Configuration.CurrentConfiguration reads the container that AppMain keeps.
            typeof(MainFrame).Assembly.GetType("Com.Zensalix.SourceConverter.App.AppMain")
                .GetField("container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, m_container);
            m_frame = (MainFrame)m_container.GetComponent(typeof(MainFrame));
            m_frame.Show();
            m_viewTab = (ViewTab)m_frame.MainControl;
        }

        public void Dispose()
        {
            // File.Delete does not throw for a missing file, so tests that never write it are
            // unaffected.
            File.Delete(m_specialConf);
            if (m_container != null)
                m_container.Destroy();
        }

        /// <summary>
        /// Searches menus and their drop-downs depth first for the first item whose text matches
        /// exactly, including the "&amp;" mnemonic. Items that are not menu items, such as
        /// separators, are skipped, and null means no match.
        /// </summary>
        private ToolStripMenuItem MenuItem(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null) continue;
                if (menu.Text == text) return menu;
                ToolStripMenuItem found = MenuItem(menu.DropDownItems, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Runs one conversion through the UI. If the name is not in the list, FindStringExact
        /// gives -1, and setting SelectedIndex to -1 clears the selection.
        /// </summary>
        private string Convert(string language, string source)
        {
            ComboBox selector = (ComboBox)m_viewTab.InterpreterSelectControl;
            selector.SelectedIndex = selector.FindStringExact(language);
            m_viewTab.SourceControl.Text = source;
            m_viewTab.UpdateButton.PerformClick();
            return m_viewTab.ConvertedSourceControl.Text;
        }

        [Fact]
        public void TheShippedDiconBuildsTheWindowAndTheButtonConverts()
        {
            Start();
            Assert.Same(m_viewTab.Menu, m_frame.MainMenu);
            Assert.Equal(4, m_viewTab.Menu.Items.Count);
            Assert.Same(m_viewTab.InterpreterSelectControl, m_viewTab.InterpreterProvider);
            Assert.Equal(9, ((ComboBox)m_viewTab.InterpreterSelectControl).Items.Count);
            TabControl tabs = m_viewTab.MainTab;
            Assert.Equal(new[] { "ソース", "変換後のソース", "プレビュー" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text });

            // int is a Java type word, so it is wrapped in the "type" class, and the space is
            // written as &nbsp;.
            Assert.Contains("<span class=\"type\">int</span>&nbsp;x", Convert("Java → HTML", "int x;"));
            Assert.Equal(ViewTab.ViewIndex, tabs.SelectedIndex);
        }

        [Fact]
        public void SplashShowsItsStatusLineBelowTheLogo()
        {
            // ShowSplash is a public static method reached by reflection, so this test needs no
            // container.
            Form splash = (Form)typeof(MainFrame).Assembly.GetType("Com.Zensalix.SourceConverter.App.SplashWindow").GetMethod("ShowSplash").Invoke(null, null);
            try
            {
                splash.GetType().GetProperty("StatusText").SetValue(splash, "コンテナの初期化中");
                TextBox status = (TextBox)Assert.Single(splash.Controls);
                Assert.Equal("コンテナの初期化中", status.Text);
                Assert.True(splash.ClientRectangle.Contains(status.Bounds));
            }
            finally
            {
                splash.Close();
            }
        }

        [Fact]
        public void TabSizeAndLeadingSpaceOptionShapeTheSource()
        {
            Start();
            m_viewTab.TabSpaceCount.Value = 2;
            // With tab size 2, "\t\ta" becomes four spaces and a, each space is written as &nbsp;,
            // and the line break as <br>.
            Assert.Equal("&nbsp;&nbsp;&nbsp;&nbsp;a<br>&nbsp;&nbsp;b", Convert("プレーンテキスト → HTML", "\t\ta\n  b"));

            MenuItem(m_viewTab.Menu.Items, "行頭のスペースを最適化する(&D)").PerformClick();
            Assert.True(Configuration.CurrentConfiguration.OptionConfiguration.IsOptimizeHeadSpace);
            // "\t  a" expands to four spaces, "  b" has two and "   c" three; the blank line is
            // skipped, so two spaces are removed from each line.
            Assert.Equal("&nbsp;&nbsp;a<br>b<br><br>&nbsp;c", Convert("プレーンテキスト → HTML", "\t  a\n  b\n\n   c"));
        }

        [Fact]
        public void DroppedFileIsReadWithTheChosenEncodingAndConvertedByItsExtension()
        {
            Start();
            ToolStripMenuItem eucJp = null;
            // Items are matched by the WebName of the Encoding in each Tag, not by menu text; if
            // there is no euc-jp item, eucJp stays null and the click throws.
            foreach (ToolStripMenuItem item in MenuItem(m_viewTab.Menu.Items, "エンコード(&E)").DropDownItems)
                if (((Encoding)item.Tag).WebName == "euc-jp") eucJp = item;
            eucJp.PerformClick();
            string file = Path.Combine(Path.GetTempPath(), "Drop.JAVA");
            File.WriteAllBytes(file, Encoding.GetEncoding("euc-jp").GetBytes("// 日本語\nint x;"));

            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            // OnDragDrop is protected, so it is invoked by reflection to simulate a drop without a
            // real drag.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_viewTab, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });

            // The file's "\n" comes back as Environment.NewLine, with one after each line, the
            // last included.
            Assert.Equal("// 日本語" + Environment.NewLine + "int x;" + Environment.NewLine, m_viewTab.SourceControl.Text);
            Assert.Equal("Java → HTML", m_viewTab.InterpreterSelectControl.Text);
            Assert.Contains("<span class=\"comment\">//&nbsp;日本語</span>", m_viewTab.ConvertedSourceControl.Text);
        }

        [Fact]
        public void PerLanguageRuleSetIsUsedOnlyWhileTheOptionIsOn()
        {
            // A JavaToHtml rule set that wraps type-keyword tokens in [T] and [/T], so that its
            // use shows in the output.
            File.WriteAllText(m_specialConf, "<configuration name=\"JavaToHtml\"><rules typePrefix=\"Com.Zensalix.SourceConverter.Core.Token.Text\">"
                + "<default/><rule type=\"TypeKeyWord\"><prefix>[T]</prefix><suffix>[/T]</suffix></rule></rules></configuration>");
            Start();
            ToolStripMenuItem useSpecial = MenuItem(m_viewTab.Menu.Items, "個別設定を使用する(&P)");

            useSpecial.PerformClick();
            Assert.Equal("[T]int[/T]", Convert("Java → HTML", "int"));
            // C# → HTML has no such file, so it keeps the standard markup even while the option is
            // on.
            Assert.Equal("<span class=\"type\">int</span>", Convert("C# → HTML", "int"));
            useSpecial.PerformClick();
            Assert.Equal("<span class=\"type\">int</span>", Convert("Java → HTML", "int"));
        }

        [Fact]
        public void CopyMenuPutsTheConvertedSourceOnTheClipboard()
        {
            Start();
            string html = Convert("Java → HTML", "class A {}");
            // Cleared first so that leftover clipboard text cannot satisfy the check.
            Clipboard.Clear();
            MenuItem(m_viewTab.Menu.Items, "変換後のソースをコピーする(&O)...").PerformClick();
            Assert.Equal(html, Clipboard.GetText());
        }

        [Fact]
        public void SettingFileMenuHandsTheFileToXdgOpenWhenMonoCannotOpenIt()
        {
            // With no desktop application registered, xdg-open hands the file to $BROWSER.
            string script = Path.Combine(Path.GetTempPath(), "record-browser.sh"), log = script + ".log";
            File.Delete(log);
            // A fake browser that appends its first argument to the log, one line per call.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", script);
            try
            {
                Start();
                MenuItem(m_viewTab.Menu.Items, "設定ファイルを開く(&M)").PerformClick();
                // Polls up to 100 times at 100 ms each, about ten seconds, until the log ends with
                // a line break, because another process writes the file.
                for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).EndsWith("\n")); i++) Thread.Sleep(100);
                Assert.Equal(Path.Combine(BaseDir, "conf/conf.xml") + "\n", File.ReadAllText(log));
                Assert.True(m_frame.Visible);
            }
            finally
            {
                // Cleared even on failure, so later tests do not launch the script.
                Environment.SetEnvironmentVariable("BROWSER", null);
            }
        }
    }
}

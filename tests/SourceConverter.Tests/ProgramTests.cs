/*
 * Exercises the application layer: Configuration loaded from the shipped conf.xml or from a given
 * path, a plug-in dicon container, InterpreterSelector lookup by file extension, and the -i / -u
 * command line run as a child mono process. Temporary files use fixed names in the system temp
 * directory and are overwritten on each run. The plug-in test leaves the static
 * InterpreterFactory.Container pointing at its container after it ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using Com.Zensalix.Common.Util;
using Com.Zensalix.SourceConverter.App;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.App.Controls;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Seasar.Framework.Container;
using Seasar.Framework.Container.Factory;
using Xunit;

namespace Com.Zensalix.SourceConverter.Tests
{
    /// <summary>
    /// Settings, plug-ins, file-extension lookup and the -i / -u command line.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// This is where the shipped conf directory, app.dicon and the program's assemblies are
        /// expected to be.
        /// </summary>
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// File.WriteAllText replaces any file left by an earlier run, and the file is not deleted
        /// afterwards.
        /// </summary>
        private static string TempFile(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ShippedConfXmlGivesRulesPreviewPageAndOptionDefaults()
        {
            Configuration conf = new Configuration();
            StringOutTextInterpreter interpreter = new StringOutTextInterpreter("XmlToHtml");
            interpreter.StateFactory = new XmlStateFactory();
            interpreter.TokenProcessor = conf.DefaultTokenProcessor;
            // Exact equality is used here. The "<" and "/>" outside the spans are escaped but not
            // wrapped, and "=" is left plain.
            Assert.Equal("&lt;<span class=\"type\">a</span>&nbsp;<span class=\"attribute\">id</span>=<span class=\"string\">&quot;1&quot;</span>/&gt;",
                interpreter.Interpret("<a id=\"1\"/>"));

            // The base href is the entry assembly directory plus "/", so the relative
            // conf/style.css link resolves against it; the next asserts check both parts.
            string page = conf.ViewConfiguration.BuildHtml("x");
            Assert.Contains("<base href=\"" + Utils.EntryAssemblyDirectory + "/\">", page);
            Assert.Contains("<link rel=\"stylesheet\" type=\"text/css\" href=\"conf/style.css\">", page);
            Assert.True(File.Exists(Path.Combine(BaseDir, "conf/style.css")));
            Assert.True(conf.OptionConfiguration.IsAutoExtension && conf.OptionConfiguration.IsAutoPreview);
            Assert.False(conf.OptionConfiguration.IsAutoClipboard || conf.OptionConfiguration.IsOptimizeHeadSpace || conf.OptionConfiguration.IsSpecialSetting);
        }

        [Fact]
        public void BrokenOptionValueKeepsRulesAndViewAndFallsBackToOptionDefaults()
        {
            // The view and rules are valid, but IsAutoClipboard holds "yes", which is not a
            // boolean value.
            string path = TempFile("broken-conf.xml", "<configuration><rules><default/></rules><view><html><body class=\"b\"/></html></view>"
                + "<option><convert><IsAutoClipboard>yes</IsAutoClipboard></convert></option></configuration>");
            Configuration conf = new Configuration(path);
            Assert.NotNull(conf.DefaultTokenProcessor);
            Assert.Equal("b", conf.ViewConfiguration.BodyAttributeMap["class"]);
            // The bad value falls back to its default of false, and the other options keep their
            // defaults, such as IsAutoExtension being true.
            Assert.False(conf.OptionConfiguration.IsAutoClipboard);
            Assert.True(conf.OptionConfiguration.IsAutoExtension);
        }

        [Fact]
        public void PluginDiconRegistersAnInterpreterFoundByNameAndByType()
        {
            string dicon = TempFile("plugin.dicon", "<components>"
                + "<component name=\"javaFactory\" class=\"Com.Zensalix.SourceConverter.Core.Interpreter.Java.JavaStateFactory\"/>"
                + "<component name=\"pluginJava\" class=\"Com.Zensalix.SourceConverter.Core.Interpreter.StringOutTextInterpreter\">"
                + "<arg>\"PluginJava\"</arg><property name=\"StateFactory\">javaFactory</property></component></components>");
            // As AppMain does: the plug-in container is included into the root one.
            IS2Container root = S2ContainerFactory.Create(Path.Combine(BaseDir, "app.dicon"));
            // The plug-in container is included into the root container before the root becomes
            // the static container the factories use.
            root.Include(S2ContainerFactory.Create(dicon));
            InterpreterFactory.Container = root;

            // The lookup uses the component name. Name comes from the quoted string in the dicon's
            // arg element.
            IInterpreter<string> interpreter = new InterpreterFactory().GetInterpreter<string>("pluginJava");
            Assert.Equal("PluginJava", interpreter.Name);
            // Lookup by type returns the very same instance as lookup by name.
            Assert.Same(interpreter, new InterpreterFactory().GetInterpreter<string>(typeof(StringOutTextInterpreter)));
            // The dicon sets no TokenProcessor, so the text comes back unchanged and without HTML.
            Assert.Equal("int x = 1; // c", interpreter.Interpret("int x = 1; // c"));
        }

        [Fact]
        public void FileExtensionPicksTheEntryIgnoringCase()
        {
            InterpreterSelector selector = new InterpreterSelector();
            // InitializeComponent must run before any lookup.
            selector.InitializeComponent();
            // Matching ignores the directory part and letter case, so "dir/A.CS" selects
            // CSharpToHtml.
            Assert.Equal("CSharpToHtml", selector.GetSelectedInterpreter<string>("dir/A.CS").Name);
            Assert.Equal("CPPToHtml", selector.GetSelectedInterpreter<string>("b.h").Name);
            Assert.Null(selector.GetSelectedInterpreter<string>("c.unknown"));
            // The failed lookup for "c.unknown" returned null and left the earlier C/C++ selection
            // in place.
            Assert.Equal("C/C++ → HTML", selector.SelectedItem.ToString());
        }

        /// <summary>
        /// Standard output is read to its end before WaitForExit, so a full pipe cannot block the
        /// child process. The child's exit code is returned.
        /// </summary>
        private static int Run(string exe, string arg)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arg);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void DashIAndDashUInstallAndRemoveNativeImages()
        {
            // The program and core assembly are copied to a temp directory, with Seasar.dll and
            // Com.Zensalix.dll placed under its lib subdirectory. true overwrites copies left by
            // earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), "sc-ngen");
            string lib = Path.Combine(dir, "lib");
            Directory.CreateDirectory(lib);
            foreach (string name in new[] { "SourceConverter.exe", "SourceConverter.exe.config", "SourceConverterCore.dll" })
                File.Copy(Path.Combine(BaseDir, name), Path.Combine(dir, name), true);
            foreach (string name in new[] { "Seasar.dll", "Com.Zensalix.dll" })
                File.Copy(Path.Combine(BaseDir, name), Path.Combine(lib, name), true);
            string exe = Path.Combine(dir, "SourceConverter.exe");
            // Native images are the ".so" files beside each assembly. None is checked for the
            // executable itself.
            string[] images = { Path.Combine(dir, "SourceConverterCore.dll.so"), Path.Combine(lib, "Seasar.dll.so"), Path.Combine(lib, "Com.Zensalix.dll.so") };

            // -i must succeed and create every image, then -u must succeed and remove them all.
            Assert.Equal(0, Run(exe, "-i"));
            Assert.All(images, image => Assert.True(File.Exists(image)));
            Assert.Equal(0, Run(exe, "-u"));
            Assert.All(images, image => Assert.False(File.Exists(image)));

            // A file that is no assembly cannot be compiled: the error is printed and the exit code is 1.
            File.WriteAllText(Path.Combine(lib, "broken.dll"), "no assembly");
            // The directory is deleted only when every assert before it passes.
            Assert.Equal(1, Run(exe, "-i"));
            Directory.Delete(dir, true);
        }
    }
}

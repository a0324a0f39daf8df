/*
 * Runs source text through a StringOutTextInterpreter built from a language state factory and the
 * HTML token processor read from conf/conf.xml, then checks the HTML for expected fragments.
 * Convert builds a new interpreter on every call, so no state carries from one case to the next.
 * The assembly attribute runs all tests in this project one at a time, which matters because
 * ProgramTests sets the static InterpreterFactory.Container.
 */
using System;
using System.IO;
using System.Text;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript;
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Plain;
using Com.Zensalix.SourceConverter.Core.Interpreter.Sql;
using Com.Zensalix.SourceConverter.Core.Interpreter.VB;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Zensalix.SourceConverter.Tests
{
    /// <summary>
    /// Core used as a library: each language's state factory with the rules of the shipped conf.xml.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// tabToSpace defaults to 4. Passing -1 keeps tabs in the source, as
        /// TabLeftInTheSourceEndsTheWord does.
        /// </summary>
        private static string Convert(ITextStateFactory factory, string source, int tabToSpace = 4)
        {
            StringOutTextInterpreter interpreter = new StringOutTextInterpreter("test");
            interpreter.StateFactory = factory;
            interpreter.TabToSpace = tabToSpace;
            // The rules file is read again on every call. The path is resolved against the test
            // base directory, so conf/conf.xml must be present in the build output.
            interpreter.TokenProcessor = HtmlTextTokenProcessor.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf/conf.xml"));
            return interpreter.Interpret(source);
        }

        [Theory]
        [InlineData(typeof(JavaStateFactory), "@Override\npublic int f() { return 10; } /** doc */ // end\ns = \"a\"; char c = a && b;",
            new[] { "<span class=\"type\">char</span>", "<span class=\"operator\">&amp;&amp;</span>", "<span class=\"metadata\">@Override</span><br>", "<span class=\"keyword\">public</span>", "<span class=\"type\">int</span>",
                "<span class=\"digit\">10</span>", "<span class=\"doccomment\">/**&nbsp;doc&nbsp;*/</span>", "<span class=\"comment\">//&nbsp;end</span>",
                "<span class=\"string\">&quot;a&quot;</span>", "<span class=\"operator\">(</span>" })]
        [InlineData(typeof(JavaScriptStateFactory), "var s = 'x'; /* c */ function f() {}",
            new[] { "<span class=\"keyword\">var</span>", "<span class=\"char\">'x'</span>", "<span class=\"comment\">/*&nbsp;c&nbsp;*/</span>",
                "<span class=\"keyword\">function</span>" })]
        [InlineData(typeof(VBStateFactory), "Dim s As String = \"a\"\"b\" ' note\n#Region \"R\"",
            new[] { "<span class=\"keyword\">Dim</span>", "<span class=\"type\">String</span>", "<span class=\"string\">&quot;a&quot;&quot;b&quot;</span>",
                "<span class=\"comment\">'&nbsp;note</span>", "<span class=\"preprocessor\">#Region&nbsp;&quot;R&quot;</span>" })]
        [InlineData(typeof(SqlStateFactory), "select id FROM t -- all\n/* 'q' */ WHERE n = 'x' varchar",
            new[] { "<span class=\"keyword\">select</span>", "<span class=\"keyword\">FROM</span>", "<span class=\"comment\">--&nbsp;all</span>",
                "<span class=\"comment\">/*&nbsp;'q'&nbsp;*/</span>", "<span class=\"char\">'x'</span>", "<span class=\"type\">varchar</span>" })]
        [InlineData(typeof(XmlStateFactory), "<?xml version=\"1.0\"?><a href='x'><!-- c --><![CDATA[<b>]]></a>",
            new[] { "<span class=\"metadata\">&lt;?xml&nbsp;version=&quot;1.0&quot;?&gt;</span>", "<span class=\"type\">a</span>",
                "<span class=\"attribute\">href</span>", "<span class=\"char\">'x'</span>", "<span class=\"comment\">&lt;!--&nbsp;c&nbsp;--&gt;</span>",
                "&lt;![CDATA[&lt;b&gt;]]&gt;" })]
        [InlineData(typeof(JspStateFactory), "<p class=\"c\"><% out.print(\"x\"); %></p>",
            new[] { "<span class=\"type\">p</span>", "<span class=\"attribute\">class</span>", "<span class=\"string\">&quot;c&quot;</span>",
                "<span class=\"scriptlet\">&lt;%&nbsp;out.print(&quot;x&quot;);&nbsp;%&gt;</span>" })]
        [InlineData(typeof(CSharpStateFactory), "#region R\n/// <summary/>\n// plain\nstring s = \"x\";",
            new[] { "<span class=\"preprocessor\">#region&nbsp;R</span>", "<span class=\"doccomment\">///&nbsp;&lt;summary/&gt;</span>",
                "<span class=\"comment\">//&nbsp;plain</span>", "<span class=\"type\">string</span>", "<span class=\"string\">&quot;x&quot;</span>" })]
        [InlineData(typeof(CPPStateFactory), "#include <stdio.h>\n/* c */ unsigned int main() { return 0; }",
            new[] { "<span class=\"preprocessor\">#include&nbsp;&lt;stdio.h&gt;</span>", "<span class=\"comment\">/*&nbsp;c&nbsp;*/</span>",
                "<span class=\"type\">unsigned</span>", "<span class=\"keyword\">return</span>", "<span class=\"digit\">0</span>" })]
        public void EachLanguageMarksItsTokensWithTheShippedRules(Type factoryType, string source, string[] expected)
        {
            // Activator.CreateInstance needs a public parameterless constructor on each factory
            // type.
            string html = Convert((ITextStateFactory)Activator.CreateInstance(factoryType), source);
            // Only containment is checked, so the fragments may appear in any order.
            foreach (string fragment in expected)
                Assert.Contains(fragment, html);
        }

        [Theory]
        [InlineData(typeof(JavaStateFactory), "/* 12\" wide */ int x;", "<span class=\"comment\">/*&nbsp;12&quot;&nbsp;wide&nbsp;*/</span>&nbsp;<span class=\"type\">int</span>")]
        [InlineData(typeof(SqlStateFactory), "/* it's */ select", "<span class=\"comment\">/*&nbsp;it's&nbsp;*/</span>&nbsp;<span class=\"keyword\">select</span>")]
        [InlineData(typeof(XmlStateFactory), "<!-- 12\" --><a>", "<span class=\"comment\">&lt;!--&nbsp;12&quot;&nbsp;--&gt;</span>&lt;<span class=\"type\">a</span>")]
        [InlineData(typeof(JspStateFactory), "<% c = '\"'; %><p>", "&lt;%&nbsp;c&nbsp;=&nbsp;'&quot;';&nbsp;%&gt;</span>&lt;<span class=\"type\">p</span>")]
        public void CommentEndAlsoEndsAQuoteLeftOpen(Type factoryType, string source, string expected)
        {
            Assert.Contains(expected, Convert((ITextStateFactory)Activator.CreateInstance(factoryType), source));
        }

        [Fact]
        public void TabLeftInTheSourceEndsTheWord()
        {
            // With -1 the tab stays in the input. Java's output has &nbsp; right after the int
            // span, while the XML case keeps a raw tab between the element and attribute spans. In
            // both cases the tab ends the word before it.
            Assert.Contains("<span class=\"type\">int</span>&nbsp;", Convert(new JavaStateFactory(), "int\tx;", -1));
            Assert.Contains("<span class=\"type\">a</span>\t<span class=\"attribute\">href</span>", Convert(new XmlStateFactory(), "<a\thref='x'>", -1));
        }

        [Fact]
        public void PlainTextWithoutProcessorComesBackWithNewLinesAndSpaces()
        {
            // No TokenProcessor is set here, so the output is not HTML. For instance, "<" comes
            // back as is.
            StringOutTextInterpreter interpreter = new StringOutTextInterpreter("Plain");
            interpreter.StateFactory = new PlainStateFactory();
            interpreter.Encoding = Encoding.UTF8;
            // The input mixes "\r\n" and "\n" line ends and has a leading tab, and it is read from
            // a stream decoded as UTF-8.
            byte[] data = Encoding.UTF8.GetBytes("a < b\r\n\r\n\tc\n\nd");
            string nl = Environment.NewLine;
            // Both kinds of line end become Environment.NewLine, the tab turns into four spaces
            // although TabToSpace is not set, and a new line is added after the final "d".
            Assert.Equal("a < b" + nl + nl + "    c" + nl + nl + "d" + nl, interpreter.Interpret(new MemoryStream(data)));
        }
    }
}

/*
 * Renders tokens as HTML fragments. Each configured rule wraps the token's HTML-escaped text in
 * the rule's prefix and suffix, which are inserted as written. LoadFrom builds the processor from
 * an XML rule file the same way TextTokenProcessor does.
 */
using System;
using Com.Zensalix.SourceConverter.Core.Token;
using System.Xml;
using System.Text;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
    public class HtmlTextTokenProcessor : TextTokenProcessor
    {
        public static HtmlTextTokenProcessor LoadFrom(string str)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the file are not resolved.
            doc.XmlResolver = null;
            doc.Load(str);
            return new HtmlTextTokenProcessor(doc);
        }

        public HtmlTextTokenProcessor(XmlDocument doc)
            : base(doc)
        {
        }

        protected override GetResultDelegate CreateResultDelegate(string typeFullName, TokenRule rule)
        {
            return delegate(TextToken token)
            {
                // A null Prefix or Suffix concatenates as empty. The same delegate serves the
                // default element, where typeFullName is null.
                return (string.Empty + rule.Prefix + GetEscapedString(token.ToString()) + rule.Suffix);
            };
        }

        public static string GetEscapedString(string str)
        {
            StringBuilder builder = new StringBuilder();

            foreach (char c in str)
            {
                switch (c)
                {
                    case '&':
                        builder.Append("&amp;");
                        break;
                    case '<':
                        builder.Append("&lt;");
                        break;
                    case '>':
                        builder.Append("&gt;");
                        break;
                    case '\"':
                        builder.Append("&quot;");
                        break;
                    case ' ':
                        // Spaces become &nbsp; so runs of spaces and indents keep their width in
                        // HTML.
                        builder.Append("&nbsp;");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            // Line breaks are replaced after escaping, and CR LF before the single characters so
            // it yields one <br> rather than two; e.g. "a <b" followed by CR LF becomes
            // "a&nbsp;&lt;b<br>".
            builder.Replace("\r\n", "<br>");
            builder.Replace("\n", "<br>");
            builder.Replace("\r", "<br>");
            return builder.ToString();
        }
    }
}

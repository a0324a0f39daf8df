/*
 * Adds JSP entries to the XML token map: JSP tags become plain NormalTextTokens and scriptlets
 * become ScriptletTokens.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
    public class JspTextTokenGenerator : XmlTextTokenGenerator
    {
        private static CreateTextToken CreateJspTagToken = new CreateTextToken(delegate(string text) { return new NormalTextToken(text); });
        private static CreateTextToken CreateScriptletToken = new CreateTextToken(delegate(string text) { return new ScriptletToken (text); });

        public JspTextTokenGenerator()
        {
            // Set after the XML base constructor has filled the map, so these entries override any
            // it made for the same types.
            DelegateMap[typeof(JspTagState)] = CreateJspTagToken;
            DelegateMap[typeof(ScriptletState)] = CreateScriptletToken;
        }
    }
}

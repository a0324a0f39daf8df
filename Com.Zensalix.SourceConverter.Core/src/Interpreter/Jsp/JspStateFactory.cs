/*
 * Extends the XML state selection for JSP pages: "<%" starts a ScriptletState and a lone '<'
 * starts a JspTagState, while all other input goes to the XML factory. The constructor replaces
 * the XML token generator with the JSP one.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
    public class JspStateFactory : XmlStateFactory
    {
        public JspStateFactory() : base()
        {
            TokenGenerator = new JspTextTokenGenerator();
        }

        protected override TextState CreateState(char c)
        {
            TextState state = null;
            switch (c)
            {
                case '<':
                    // The base calls this override virtually, so the XML factory's default branch
                    // also produces a JspTagState here.
                    state = new JspTagState(c.ToString());
                    break;
                default:
                    state = base.CreateState(c);
                    break;
            }

            return state;
        }

        public override TextState CreateState(char c, string readString, TextState currentState)
        {
            TextState state = null;
            string str = readString + c;
            switch (str)
            {
                // Tested before the base, so "<%" starts a scriptlet even where the base would
                // start a TagInsideState.
                case "<%":
                    state = new ScriptletState(str);
                    break;
                default:
                    break;
            }
            if ( state == null) state = base.CreateState(c, readString, currentState);
            // Needed for the scriptlet path, which the base call does not reach.
            state.TextTokenGenerator = this.TokenGenerator;

            return state;
            
        }
    }
}

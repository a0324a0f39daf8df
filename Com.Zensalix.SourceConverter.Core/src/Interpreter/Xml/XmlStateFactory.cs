/*
 * Picks the lexer state for XML text. The public CreateState first looks at the current state:
 * right after a tag name or a quoted value, every character starts a TagInsideState. Otherwise the
 * text read so far plus the new character is matched against the comment, meta-tag and CDATA
 * openers. Failing that, the character alone picks a whitespace, tag, quote or inner-text state.
 * Each returned state gets this factory's token generator, which the JSP subclass replaces.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
	public class XmlStateFactory : ITextStateFactory
	{
		private ITextTokenGenerator m_tokenGenerator = new XmlTextTokenGenerator();

        protected ITextTokenGenerator TokenGenerator
		{
			get{ return m_tokenGenerator; }
			set{ m_tokenGenerator = value; }
		}

		#region ITextStateFactory Members

		public virtual TextState CreateDefaultState()
		{
			return null;
		}

        protected virtual TextState CreateState(char c)
		{
			TextState state = null;
			switch( c )
			{
				case '\t':
					state = new TabState( c.ToString() );
					break;
				case '\n':
				case '\r':
					state = new NewLineState( c.ToString() );
					break;
				case ' ':
					state = new SpaceState( c.ToString() );
					break;
                case '<':
                    state = new TagState(c.ToString());
					break;
				case '\'':
                    state = new XmlSingleQuotationState(c.ToString());
					break;
				case '"':
                    state = new XmlDoubleQuotationState(c.ToString());
					break;				
				default:
                    // Every other character, digits and letters included, starts InnerTextState,
                    // with no split into words or operators.
                    state = new InnerTextState(c.ToString());
					break;
			}

			return state;
		}

        public virtual TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = currentState;
			string str = readString + c;

            // The is tests also match subclasses of these states, and opener strings such as
            // "<!--" are not tested on this path.
            if (currentState is TagNameState || currentState is DoubleQuotationState || currentState is SingleQuotationState)
            {
                state = new TagInsideState(c.ToString());
            }
            else
            {

                switch (str)
                {
                    case "<!--":
                        state = new XmlMultiLineCommentState(str);
                        break;
                    case "<?":
                        state = new MetaTagState(str);
                        break;
                    // "<!" gives a MetaTagState, and the longer "<![CDATA[" is matched only when
                    // readString already holds "<![CDATA".
                    case "<!":
                        state = new MetaTagState(str);
                        break;
                    case "<![CDATA[":
                        state = new CdataState(str);
                        break;		
                    default:
                        state = CreateState(c);
                        break;
                }
            }
			
			state.TextTokenGenerator = m_tokenGenerator;

			return state;
		}

		#endregion
	}
}

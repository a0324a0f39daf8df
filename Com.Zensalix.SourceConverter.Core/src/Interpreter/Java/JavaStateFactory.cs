/*
 * Picks the lexer state that a character starts in Java-like source. The public CreateState joins
 * the text read so far with the new character and tests it against the three comment openers.
 * Otherwise the character alone chooses a whitespace, annotation or quote state, and
 * CreateOtherState falls back to operator, digit, word or other. Each state it returns gets this
 * factory's token generator, which subclasses replace through TokenGenerator.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	public class JavaStateFactory : ITextStateFactory
	{
		private ITextTokenGenerator m_tokenGenerator = new JavaTextTokenGenerator();

        protected ITextTokenGenerator TokenGenerator
		{
			get{ return m_tokenGenerator; }
			set{ m_tokenGenerator = value; }
		}

		#region ITextStateFactory Members

        /// <summary>
        /// Returns null, so this factory offers no start state.
        /// </summary>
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
				case '@':
					state = new AnnotationState(c.ToString());
					break;
				case '\'':
					state = new SingleQuotationState(c.ToString());
					break;
				case '"':
					state = new DoubleQuotationState(c.ToString());
					break;
				default:
					state = CreateOtherState( c );
					break;
			}

			return state;
		}

		private TextState CreateOtherState(char c)
		{
			TextState state = null;
			// Operator is tested first, so a character that several triggers accept gets the
			// earliest match.
			if ( OperatorState.IsStateTrigger(c) ) state = new OperatorState( c.ToString() );
			else if ( DigitState.IsStateTrigger( c ) ) state = new DigitState( c.ToString() );
			else if ( WordState.IsStateTrigger( c ) ) state = new WordState( c.ToString() );
			else state = new OtherState( c.ToString() );

			return state;
		}

        public virtual TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = currentState;
			string str = readString + c;

			switch( str )
			{
				case "/*":
					state = new JavaMultiLineCommentState( str );
					break;
				case "//":
					state = new SingleLineCommentState( str );
					break;
				case "/**":
					state = new JavaDocumentCommentState( str );
					break;					
				default:
					state = CreateState( c );
					break;
			}
			
			// The generator is set here rather than in the per-character method, so states from
			// both the opener path and the character path get it.
			state.TextTokenGenerator = m_tokenGenerator;

			return state;
		}

		#endregion
	}
}

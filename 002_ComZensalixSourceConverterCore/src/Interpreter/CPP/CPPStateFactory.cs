using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
	public class CPPStateFactory : ITextStateFactory
	{
		private ITextTokenGenerator m_tokenGenerator = new CPPTextTokenGenerator();

		protected ITextTokenGenerator TokenGenerator
		{
			get{ return m_tokenGenerator; }
			set{ m_tokenGenerator = value; }
		}

		#region ITextStateFactory Members

		public virtual TextState CreateDefaultState()
		{
			// No default state; each state comes from the character that starts it.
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
				case '#':
					// A directive such as #include runs to the end of the line.
					state = new PreprocessorState( c.ToString() );
					break;
				case '\'':
					state = new SingleQuotationState( c.ToString() );
					break;
				case '"':
					state = new DoubleQuotationState( c.ToString() );
					break;
				default:
					// Operators before digits, digits before words, the rest is other.
					if ( OperatorState.IsStateTrigger( c ) ) state = new OperatorState( c.ToString() );
					else if ( DigitState.IsStateTrigger( c ) ) state = new DigitState( c.ToString() );
					else if ( WordState.IsStateTrigger( c ) ) state = new WordState( c.ToString() );
					else state = new OtherState( c.ToString() );
					break;
			}

			return state;
		}

		public virtual TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = null;
			string str = readString + c;

			switch( str )
			{
				case "/*":
					state = new MultiLineCommentState( str );
					break;
				case "//":
					state = new SingleLineCommentState( str );
					break;
				default:
					state = CreateState( c );
					break;
			}

			state.TextTokenGenerator = TokenGenerator;

			return state;
		}

		#endregion
	}
}

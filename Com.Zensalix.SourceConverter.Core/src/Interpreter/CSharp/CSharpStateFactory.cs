/*
 * Chooses a C# comment state from the text already read plus the new character, and passes every
 * other case to the C/C++ factory.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// Same states as C/C++, plus "///" documentation comments and the C# keywords.
	/// </summary>
	public class CSharpStateFactory : CPPStateFactory
	{
		public CSharpStateFactory()
		{
			TokenGenerator = new CSharpTextTokenGenerator();
		}

		public override TextState CreateState(char c, string readString, TextState currentState)
		{
			TextState state = null;
			string str = readString + c;

			switch( str )
			{
				case "//":
					state = new CSharpSingleLineCommentState( str );
					break;
				// This case is reached only when a caller passes "//" as readString and '/' as c.
				case "///":
					state = new DocumentCommentState( str );
					break;
				default:
					return base.CreateState( c, readString, currentState );
			}

			// Only the two states made here get the C# generator attached in this method.
			state.TextTokenGenerator = TokenGenerator;

			return state;
		}
	}
}

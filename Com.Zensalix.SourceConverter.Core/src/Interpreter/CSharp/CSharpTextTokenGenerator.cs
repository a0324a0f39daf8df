using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	public class CSharpTextTokenGenerator : JavaTextTokenGenerator
	{
		public CSharpTextTokenGenerator()
		{
			TokenFactory = new CSharpKeyWordTokenFactory();
			// The lookup is by exact type, so the C# "//" state needs its own entry.
			DelegateMap[typeof(CSharpSingleLineCommentState)] = delegate( string text ) { return new SingleLineCommentToken( text ); };
		}
	}
}

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	public class CSharpTextTokenGenerator : TypeMapTextTokenGenerator
	{
		public CSharpTextTokenGenerator() : base( new CSharpKeyWordTokenFactory() )
		{
			// The lookup is by exact type, so the C# "//" state needs its own entry.
			DelegateMap[typeof(CSharpSingleLineCommentState)] = delegate( string text ) { return new SingleLineCommentToken( text ); };
		}
	}
}

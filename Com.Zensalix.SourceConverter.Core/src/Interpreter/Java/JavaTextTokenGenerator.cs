/*
 * Builds tokens for Java states. The base class gets a Java keyword factory, and three state types
 * get their own token builders: an annotation becomes a MetaDataToken, and the two comment states
 * become comment tokens.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	public class JavaTextTokenGenerator : TypeMapTextTokenGenerator
	{
		private static CreateTextToken CreateAnnotationToken = new CreateTextToken( delegate( string text ) { return new MetaDataToken(text); } );
		private static CreateTextToken CreateMultiLineCommentToken = new CreateTextToken( delegate( string text ) { return new MultiLineCommentToken(text); } );
        private static CreateTextToken CreateDocumentCommentToken = new CreateTextToken(delegate(string text) { return new DocumentCommentToken(text); });

		public JavaTextTokenGenerator() : base( new JavaKeyWordTokenFactory() )
		{
			// Indexer assignment overwrites any earlier entry, so subclass constructors, which run
			// after this one, can remap these types.
			DelegateMap[typeof(AnnotationState)] = CreateAnnotationToken;
			DelegateMap[typeof(JavaMultiLineCommentState)] = CreateMultiLineCommentToken;
			DelegateMap[typeof(JavaDocumentCommentState)] = CreateDocumentCommentToken;
		}

	}
}

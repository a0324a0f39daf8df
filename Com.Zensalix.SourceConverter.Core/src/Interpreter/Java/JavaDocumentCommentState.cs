/*
 * Adds nothing to MultiLineCommentState, but its own type lets the token generator map it to
 * document-comment tokens.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    public class JavaDocumentCommentState : MultiLineCommentState
    {
        public JavaDocumentCommentState(string text) : base(text)
        {

        }
    }
}

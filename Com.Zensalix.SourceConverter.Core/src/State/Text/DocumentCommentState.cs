/*
 * Keeps every character up to a carriage return or line feed, so a documentation comment spans the
 * rest of its line.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class DocumentCommentState : SingleLineCommentState
    {
        public DocumentCommentState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return str != "\r" && str != "\n";
        }
    }
}

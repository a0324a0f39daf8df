/*
 * Multi-line comment text, a distinct type for rule lookup.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class MultiLineCommentToken : NormalTextToken
    {
        public MultiLineCommentToken(string str) : base(str)
        {
        }
    }
}

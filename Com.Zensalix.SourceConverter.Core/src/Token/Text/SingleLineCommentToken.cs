/*
 * Single-line comment text; DocumentCommentToken extends it but does not share its rule.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 単一行のコメントに関するトークン
    /// </summary>
    public class SingleLineCommentToken : NormalTextToken
    {
        public SingleLineCommentToken(string str) : base(str)
        {
        }
    }
}

/*
 * Extends SingleLineCommentToken, yet rule lookup by exact type treats it separately.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// ドキュメントコメントに関するトークン
    /// </summary>
    public class DocumentCommentToken : SingleLineCommentToken
    {
        public DocumentCommentToken(string str) : base(str)
        {
        }
    }
}

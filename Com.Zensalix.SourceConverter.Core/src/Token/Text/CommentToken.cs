/*
 * Comment text; TextTokenProcessor selects rules by this exact type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// コメントを表現するトークン
    /// </summary>
    public class CommentToken : NormalTextToken
    {
        public CommentToken(string str) : base(str)
        {
        }
    }
}

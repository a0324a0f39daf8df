/*
 * A state that keeps reading until a line break, used for line comments.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// 行末までのコメントに関するステート
    /// </summary>
    public class SingleLineCommentState : NormalTextState
    {
        public SingleLineCommentState(string text) : base(text)
        {
        }
    }
}

/*
 * Collects a run of plain spaces into one state. The first non-space character, a tab included,
 * ends it, e.g. three spaces then x.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// スペースに関するトークンジェネレータ
    /// </summary>
    public class SpaceState : NormalTextState
    {
        public SpaceState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return str == " ";
        }
    }
}

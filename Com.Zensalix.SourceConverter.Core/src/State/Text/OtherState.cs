/*
 * Holds a single starting character: IsKeepState refuses everything, so any next character moves
 * on to another state.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// なんとも形容し難くステート
    /// </summary>
    public class OtherState : NormalTextState
    {
        public OtherState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return false;
        }
    }
}

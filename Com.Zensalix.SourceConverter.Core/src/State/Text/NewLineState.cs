using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// 新しい行の開始に関するトークンジェネレータ
    /// </summary>
    public class NewLineState : NormalTextState
    {
        public NewLineState(string text) : base(text)
        {
        }

        /// <summary>
        /// A newline is always one token, so every next character starts a new state.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            return false;
        }

        protected override void ChangeOtherState(string str, bool letResult)
        {
            if (letResult)
                OnResultComplented(Result);

            // A "\n" after "\r" completes the line break, and the default state starts without
            // using it; any other character, another "\n" included, starts its own state.
            if (str == "\n" && Builder.ToString() == "\r")
                OnStateChanged(StateFactory.CreateDefaultState());
            else
                OnStateChanged(StateFactory.CreateState(str[0], null, this));
        }
    }
}

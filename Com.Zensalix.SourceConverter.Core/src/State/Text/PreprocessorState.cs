/*
 * Keeps characters until a carriage return or line feed, so a directive such as #region Name
 * becomes one state ending at its line break.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// プリプロセッサに関するトークンジェネレータ
    /// </summary>
    public class PreprocessorState : NormalTextState
    {
        public PreprocessorState(string text) : base(text)
        {
        }

        protected override bool IsKeepState(string str)
        {
            return str != "\r" && str != "\n";
        }
    }
}

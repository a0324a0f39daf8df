namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// 通常のテキストに関するステート
    /// </summary>
    public abstract class NormalTextState : TextState
    {
        protected NormalTextState(string text) : base(text)
        {
        }

        /// <summary>
        /// Keeps the text up to the end of the line; the line break is left for the next state.
        /// </summary>
        protected override bool IsKeepState(string str)
        {
            return str != "\r" && str != "\n";
        }
    }
}

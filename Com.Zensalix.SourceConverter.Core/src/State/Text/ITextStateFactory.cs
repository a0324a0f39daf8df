/*
 * Creates states. TextInterpreter seeds from the first character with null arguments, and
 * NewLineState passes itself as currentState.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public interface ITextStateFactory
    {
        /// <summary>
        /// デフォルトステートを作成する
        /// </summary>
        TextState CreateDefaultState();

        /// <summary>
        /// 指定し文字に応じてステートを作成する。
        /// </summary>
        TextState CreateState(char c, string readString, TextState currentState);
    }
}

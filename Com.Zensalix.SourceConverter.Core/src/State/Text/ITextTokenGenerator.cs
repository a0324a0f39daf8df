/*
 * Builds a token from a state and the text it has accumulated.
 */
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public interface ITextTokenGenerator
    {
        /// <summary>
        /// トークンを取得する
        /// </summary>
        TextToken CreateToken(IState<TextToken> state, string text);
    }
}

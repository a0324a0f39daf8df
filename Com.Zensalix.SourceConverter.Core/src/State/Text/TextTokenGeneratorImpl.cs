/*
 * Ignores the state and wraps the text in a NormalTextToken, so no keyword, comment or other kind
 * is distinguished.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// ただのテキストを返すトークンファクトリ
    /// </summary>
    public class TextTokenGeneratorImpl : ITextTokenGenerator
    {
        #region ITextTokenGenerator メンバ

        public TextToken CreateToken(IState<TextToken> state, string text)
        {
            return new NormalTextToken(text);
        }

        #endregion
    }
}

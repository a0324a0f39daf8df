/*
 * Abstract base for tokens; output relies on each subclass's ToString.
 */
namespace Com.Zensalix.SourceConverter.Core.Token
{
    /// <summary>
    /// テキストを表現するトークン
    /// </summary>
    public abstract class TextToken
    {
        protected TextToken()
        {
        }

    }
}

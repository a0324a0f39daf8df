/*
 * Singleton with empty text, so plain joining adds nothing, though a processor rule can still wrap
 * it.
 */
namespace Com.Zensalix.SourceConverter.Core.Token
{
    /// <summary>
    /// 何もトークンを表現しない無意味なトークン
    /// </summary>
    public class BlankToken : TextToken
    {
        public static readonly BlankToken Instance = new BlankToken();
        private BlankToken() { }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}

/*
 * Keyword text; XmlKeyWordTokenFactory creates it for XmlKeyWords and OptionKeyWords entries.
 */
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// キーワードを示すトークン
    /// </summary>
    public class KeyWordToken : NormalTextToken
    {
        public KeyWordToken(string str) : base(str)
        {
        }
    }
}

/*
 * Type keyword text; XmlKeyWordTokenFactory creates it for TypeKeyWords entries.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 型に関するキーワードを示すトークン
    /// </summary>
    public class TypeKeyWordToken : NormalTextToken
    {
        public TypeKeyWordToken(string str) : base(str)
        {
        }
    }
}

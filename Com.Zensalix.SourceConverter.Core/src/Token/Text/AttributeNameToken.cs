/*
 * Plain text token whose distinct type lets a rule style attribute names.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 属性の名前を示すトークン
    /// </summary>
    public class AttributeNameToken : NormalTextToken
    {
        public AttributeNameToken(string str) : base(str)
        {
        }
    }
}

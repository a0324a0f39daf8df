/*
 * Numeric literal text, kept as a separate type for rule lookup.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 数字を示すトークン
    /// </summary>
    public class DigitToken : NormalTextToken
    {
        public DigitToken(string str) : base(str)
        {
        }
    }
}

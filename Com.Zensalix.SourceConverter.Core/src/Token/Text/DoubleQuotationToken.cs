/*
 * Double-quoted text, matched by its own rule type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class DoubleQuotationToken : NormalTextToken
    {
        public DoubleQuotationToken(string text) : base(text)
        {
        }
    }
}

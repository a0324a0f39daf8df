/*
 * Single-quoted text, matched by its own rule type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class SingleQuotationToken : NormalTextToken
    {
        public SingleQuotationToken(string text) : base(text)
        {
        }
    }
}

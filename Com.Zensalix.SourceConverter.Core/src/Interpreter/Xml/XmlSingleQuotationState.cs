/*
 * Handles single-quoted XML values, where each quote is appended and flips QuotationFlag.
 */
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlSingleQuotationState : SingleQuotationState
    {
        public XmlSingleQuotationState(string text) : base(text)
        {
        }

        /// <summary>
        /// An even number of quotes leaves the flag as it started; two quotes flip it and back.
        /// </summary>
        protected override void ReadSingleQuotation()
        {
            Builder.Append("'");
            if (QuotationFlag)
            {
                QuotationFlag = false;
            }
            else
            {
                QuotationFlag = true;
            }
        }
    }
}

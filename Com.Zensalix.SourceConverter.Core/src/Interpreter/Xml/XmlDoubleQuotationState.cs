/*
 * Reads a double-quoted XML value in which every double quote just toggles DoubleQuotationFlag and
 * no other character is treated specially.
 */
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlDoubleQuotationState : DoubleQuotationState
    {
        public XmlDoubleQuotationState(string text)
            : base(text)
        {
        }

        public override void Read(string str)
        {
            switch (str)
            {
                case "\"":
                    ReadDoubleQuotation();
                    break;
                default:
                    // With the flag set, the quote just read closed the value, so this character
                    // belongs to another state; with it clear, the character is part of the value.
                    // E.g. from a clear flag, a, quote, b appends a and the quote, then hands b
                    // on.
                    if (DoubleQuotationFlag)
                    {
                        ChangeOtherState(str);
                    }
                    else
                    {
                        Builder.Append(str);
                        DoubleQuotationFlag = false;
                        LastString = str;
                    }
                    break;
            }
        }

        /// <summary>
        /// "が見つかった場合の処理
        /// </summary>
        protected override void ReadDoubleQuotation()
        {
            Builder.Append("\"");
            if (DoubleQuotationFlag)
                DoubleQuotationFlag = false;
            else
                DoubleQuotationFlag = true;

            LastString = "\"";
        }
    }
}

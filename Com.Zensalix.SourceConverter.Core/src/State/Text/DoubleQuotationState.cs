/*
 * Reads a double-quoted string. When DoubleQuotationFlag is set, a closing quote has been read,
 * and the next piece that is neither a quote nor a backslash leaves the state. LastString holds
 * the previous piece so that a backslash can escape a quote, and two backslashes cancel out.
 */
namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class DoubleQuotationState : NormalTextState
    {
        private string m_lastString = string.Empty;

        private bool m_doubleQuotationFlag = false;

        protected string LastString 
        {
            get { return m_lastString; }
            set { m_lastString = value; }
        }

        protected bool DoubleQuotationFlag
        {
            get { return m_doubleQuotationFlag; }
            set { m_doubleQuotationFlag = value; }
        }

        public DoubleQuotationState(string text) : base(text)
        {

        }

        /// <summary>
        /// Trace for a\"b: after the backslash LastString holds it, so the next quote leaves the
        /// flag clear. The quote after b sets the flag, and the piece that follows leaves.
        /// </summary>
        public override void Read(string str)
        {
            switch (str)
            {
                case "\"":
                    ReadDoubleQuotation();
                    break;
                case "\\":
                    ReadBackSlash();
                    break;
                default:
                    if (DoubleQuotationFlag)
                    {
                        ChangeOtherState(str);
                    }
                    else
                    {
                        Builder.Append(str);
                        this.DoubleQuotationFlag = false;
                        this.LastString = str;
                    }
                    break;

            }
        }

        protected virtual void ReadDoubleQuotation()
        {
            Builder.Append("\"");


            // A quote right after a closing quote clears the flag, so a doubled quote keeps the
            // string open.
            if (DoubleQuotationFlag)
            {
                DoubleQuotationFlag = false;
            }
            else
            {
                DoubleQuotationFlag = LastString != "\\";
            }



            LastString = "\"";
        }

        protected virtual void ReadBackSlash()
        {
            Builder.Append("\\");
            // After two backslashes LastString is empty, so a quote that follows closes the
            // string.
            if (LastString == "\\") LastString = string.Empty;
            else LastString = "\\";
        }
    }
}

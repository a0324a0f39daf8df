/*
 * Reads an XML "<!--" comment until "-->" by tracking trailing dashes in LastString, and a double
 * quote inside opens the base's nested quoted state. The end marker is appended too, and the piece
 * after it leaves the state.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlMultiLineCommentState : MultiLineCommentState
    {
        public XmlMultiLineCommentState(string text) : base(text)
        {

        }

        protected override string EndString
        {
            get { return "-->"; }
        }

        public override void Read(string str)
        {
            // IsKeepState returns false only once EndFlag is set, so in practice this branch fires
            // on the piece after the end.
            if (EndFlag || !IsKeepState(str))
            {
                ChangeOtherState(str);
            }
            else if (str == "\"")
            {
                ChangeCommentDoubleQuotationState(str);
            }
            else
            {
                Builder.Append(str);
            }		
		}

        protected override bool IsKeepState(string str)
        {
            if (EndFlag) return false;
            else
            {
                // For example, "-", "-", ">" set LastString to "-" and then "--", then give "-->"
                // and set EndFlag. "---" leaves LastString at "--", so "--->" ends the comment
                // too.
                string temp = LastString + str;
                switch (temp)
                {
                    case "-->":
                        EndFlag = true;
                        break;
                    case "---":
                        break;
                    case "--":
                        LastString = "--";
                        break;
                    case "-":
                        LastString = "-";
                        break;
                    default:
                        LastString = string.Empty;
                        break;
                }
                return true;
            }
        }
    }
}

using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
    /// <summary>
    /// Reuses the comment logic, including nested double-quoted text, with "%&gt;" as the
    /// terminator.
    /// </summary>
    public class ScriptletState : XmlMultiLineCommentState
    {
        public ScriptletState(string text) : base(text)
        {
        
        }

        protected override string EndString
        {
            get { return "%>"; }
        }

        protected override bool IsKeepState(string str)
        {
            if (EndFlag) return false;
            else
            {
                string temp = LastString + str;
                // A "%" followed by ">" ends the scriptlet, and the next Read leaves. A second "%"
                // keeps the tracking, so "%%>" also ends it; any other piece resets it.
                switch (temp)
                {
                    case "%>":
                        EndFlag = true;
                        break;
                    case "%%":
                    case "%":
                        LastString = "%";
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

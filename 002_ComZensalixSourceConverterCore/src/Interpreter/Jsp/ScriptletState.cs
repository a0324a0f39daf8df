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

        protected override bool IsKeepState(string str)
        {
            if (EndFlag) return false;
            else
            {
                string temp = LastString + str;
                // A "%" followed by ">" ends the scriptlet, and the next Read leaves. Any other
                // piece resets the tracking, so "%%>" also ends it, because of the last "%".
                switch (temp)
                {
                    case "%>":
                        EndFlag = true;
                        break;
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

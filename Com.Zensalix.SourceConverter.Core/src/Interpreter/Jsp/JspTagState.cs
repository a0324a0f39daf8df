/*
 * Reads a JSP tag opening by the same rules as TagState, with one added case: "<%" is treated like
 * "<?" and "<!", so the state ends without a result and the factory can start a scriptlet.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Jsp
{
    public class JspTagState : TagState
    {

        public JspTagState(string text) : base(text)
        {

        }

        protected override bool IsKeepState(string str)
        {
            if (ExitFlag) return false;
            else
            {
                string temp = Builder + str;
                bool ret = false;
                // With Builder holding "<" and str "%", temp is "<%".
                if (temp == "<?" || temp == "<!" || temp == "<%")
                {
                    IsProvideResultOnStateChanged = false;
                    ret = false;
                }
                else if (temp == "</")
                {
                    ret = true;
                }
                else if (str == ">")
                {
                    // The '>' is kept in this state, and the flag makes the next Read leave.
                    ExitFlag = true;
                    ret = true;
                }
                else if (str == " " || str == "/" || str == "\r" || str == "\n")
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                return ret;
            }
        }
    }
}

/*
 * Reads the start of an XML tag one piece at a time, starting from "<". IsKeepState decides
 * whether each piece stays. "</", a '>', whitespace and '/' stay. "<?" and "<!" leave without a
 * result so meta states can start. Anything else leaves with this text as a result and hands over
 * to a TagNameState that begins with that piece. Once ExitFlag is set, the next Read leaves.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class TagState : NormalTextState
    {
        private bool m_exitFlag = false;

        protected bool ExitFlag
        {
            get { return m_exitFlag; }
            set { m_exitFlag = value; }
        }

        /// <summary>
        /// True once a '&gt;' has been read, or when the state was built from "&gt;".
        /// </summary>
        public bool IsTagEnd
        {
            get { return ExitFlag; }
        }

        public TagState(string text) : base(text)
        {
            if (text == ">") ExitFlag = true;
        }

        public override void Read(string str)
        {
            if (ExitFlag)
            {
                ChangeOtherState(str);
            }
            else if ( !IsKeepState(str) )
            {
                // For example, "<" then "a" gives temp "<a", which matches no rule, so "a" begins
                // a TagNameState linked to this state.
                if (IsProvideResultOnStateChanged) ChangeOtherState( new TagNameState(str, this), true ); 
                else ChangeOtherState(str);
            }
            else
            {
                Builder.Append(str);
            }
        }

        protected override bool IsKeepState(string str)
        {
            if (ExitFlag) return false;
            else
            {
                string temp = Builder + str;
                bool ret = false;
                if (temp == "<?" || temp == "<!")
                {
                    // Read then finds the flag cleared and leaves with a plain ChangeOtherState
                    // instead.
                    IsProvideResultOnStateChanged = false;
                    ret = false;
                }
                else if (temp == "</")
                {
                    ret = true;
                }
                else if (str == ">")
                {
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

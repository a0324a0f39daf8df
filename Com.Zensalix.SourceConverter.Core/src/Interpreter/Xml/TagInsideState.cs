/*
 * Tracks the inside of a markup tag. It keeps separators such as =, space, / and line breaks.
 * Quotes go to whatever state the factory picks, and any other character starts an
 * AttributeNameState. The state leaves after the closing >.
 */
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    /// <summary>
    /// タグの中で使用されるタグの中にある属性に関するステート
    /// </summary>
    public class TagInsideState : NormalTextState
    {
        protected bool ExitFlag
        {
            get { return m_exitFlag; }
            set { m_exitFlag = value; }
        }
        private bool m_exitFlag = false;

        /// <summary>
        /// A state created from &gt; is already at the tag's end, so the very next character
        /// leaves.
        /// </summary>
        public TagInsideState(string text) : base(text)
        {
            if (text == ">")
                ExitFlag = true;
        }

        public override void Read(string str)
        {
            if (ExitFlag)
            {
                ChangeOtherState(str);
            }
            else if (!IsKeepState(str))
            {
                if (str != "\"" && str != "'")
                {
                    ChangeOtherState(new AttributeNameState(str, this), true);
                }
                else
                {
                    ChangeOtherState(str);
                }
            }
            else
            {
                Builder.Append(str);
            }
        }

        protected override bool IsKeepState(string str)
        {
            if (ExitFlag)
                return false;

            bool result = false;
            if (str == "=" || str == " " || str == "/" || str == "\r" || str == "\n")
            {
                result = true;
            }
            else if (str == ">")
            {
                // IsKeepState sets ExitFlag as a side effect: the > itself is kept, and the next
                // Read hands its character on. For example, space, >, a keeps the space and >,
                // then passes a along.
                ExitFlag = true;
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}

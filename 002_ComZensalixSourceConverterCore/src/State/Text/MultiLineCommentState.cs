namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public class MultiLineCommentState : NormalTextState
    {
        private bool m_endFlag = false;

        private string m_lastString = string.Empty;

        protected bool EndFlag
        {
            get { return m_endFlag; }
            set { m_endFlag = value; }
        }

        protected string LastString
        {
            get { return m_lastString; }
            set { m_lastString = value; }
        }

        public MultiLineCommentState(string text) : base(text)
        {

        }
        
        public override void Read(string str)
        {
            if ( EndFlag )
            {
                ChangeOtherState( str );
            }
            else if ( str == "\"" )
            {
                // A double quote inside the comment opens a nested quoted state, which returns
                // here when the quote ends.
                ChangeCommentDoubleQuotationState( str );
            }
            else
            {
                EndFlag = LastString + str == "*/";
                Builder.Append( str );
                LastString = str;
            }

        }

        protected virtual void ChangeCommentDoubleQuotationState(string str)
        {
            CommentDoubleQuotationState state = new CommentDoubleQuotationState(this, str);
            OnStateChanged(state);
        }

        /// <summary>
        /// Quoted text inside a comment; when it ends, its text is added back into the parent
        /// comment.
        /// </summary>
        protected class CommentDoubleQuotationState : DoubleQuotationState
        {
            private MultiLineCommentState m_parentState;

            public MultiLineCommentState ParentState
            {
                get { return m_parentState; }
            }

            public CommentDoubleQuotationState( MultiLineCommentState state, string text) : base(text)
            {
                m_parentState = state;
            }

            protected override void ChangeOtherState(string str, bool letResult)
            {
                MultiLineCommentState parent = ParentState;
                // The parent becomes current again before it takes the text and the piece that
                // ended the quote. That piece is passed on, so it is not lost.
                this.OnStateChanged(parent);
                parent.Builder.Append(this.Builder.ToString());
                parent.Read(str);
            }
        }

    }
}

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

        /// <summary>
        /// Text that ends the comment, also inside a quote that is never closed.
        /// </summary>
        protected virtual string EndString
        {
            get { return "*/"; }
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
                // here when the quote or the comment ends.
                ChangeCommentDoubleQuotationState( str );
            }
            else
            {
                EndFlag = LastString + str == "*/";
                Builder.Append( str );
                LastString = str;
            }

        }

        /// <summary>
        /// Takes a nested quote's text and ends the comment when that text reaches EndString, so a
        /// quote left open does not hide the comment's end.
        /// </summary>
        protected bool TakeEnd(string quotedText)
        {
            if (!quotedText.EndsWith(EndString, System.StringComparison.Ordinal)) return false;
            Builder.Append(quotedText);
            EndFlag = true;
            return true;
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

            public override void Read(string str)
            {
                if (ParentState.TakeEnd(Builder.ToString() + str)) OnStateChanged(ParentState);
                else base.Read(str);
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

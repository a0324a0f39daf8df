using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
  /// <summary>
  /// SQL Comments between the multi-line state.
  /// </summary>
  public class SqlMultiLineCommentState : MultiLineCommentState
  {
    /// <summary>
    /// Protected Class
    /// </summary>
    protected class CommentSingleQuotationState : SingleQuotationState
    {
      /// <summary>
      /// 親のステート
      /// </summary>
      public SqlMultiLineCommentState ParentState
      {
        get { return this.m_parentState; }
      }
      private SqlMultiLineCommentState m_parentState = null;

      /// <summary>
      /// Default Constructor
      /// </summary>
      public CommentSingleQuotationState( SqlMultiLineCommentState state, string text )
       : base( text )
      {
        this.m_parentState = state;
      }

      /// <summary>
      /// Read a character string; the comment's end also ends a quote that is never closed.
      /// </summary>
      /// <param name="str">character</param>
      public override void Read( string str )
      {
        if ( this.ParentState.TakeEnd( this.Builder.ToString() + str ) ) this.OnStateChanged( this.ParentState );
        else base.Read( str );
      }

      /// <summary>
      /// Status check
      /// Referred to immediately before the charm point state.
      /// </summary>
      /// <param name="str">text</param>	          
      /// <param name="letResult">Get the results of the state transition or future</param>
      protected override void ChangeOtherState( string str, bool letResult )
      {
        // The quoted text and the character after the closing quote are appended to the parent
        // comment, and the parent becomes the current state again. The comment is therefore
        // emitted as one piece, quotes included.
        SqlMultiLineCommentState parentState = this.ParentState;

        parentState.Builder.Append( this.Builder.ToString() + str );
        parentState.LastString = str;

        this.OnStateChanged( parentState );
      }

    }

    /// <summary>
    /// Default Constructor
    /// </summary>
    public SqlMultiLineCommentState( string text )
      : base( text )
    {
    }

    /// <summary>
    /// Read a character string.
    /// Do not keep the massive data required between the state read
    /// </summary>
    /// <param name="str">character</param>
    public override void Read( string str )
    {
      if ( this.EndFlag )
      {
        this.ChangeOtherState( str );
      }
      else if ( str == "\"" )
      {
        this.ChangeCommentDoubleQuotationState( str );
      }
      else if ( str == "'" )
      {
        this.ChangeCommentSingleQuotationState( str );
      }
      else
      {
        // The end is detected from the previous character plus this one. For example, "*" followed
        // by "/" sets EndFlag, and both characters stay in the comment.
        this.EndFlag = ( this.LastString + str == "*/" );
        this.Builder.Append( str );
        this.LastString = str;
      }
    }

    /// <summary>
    /// Comment single quotation marks indicate that it should change status to status.
    /// </summary>
    /// <param name="str">character</param>	    
    protected virtual void ChangeCommentSingleQuotationState( string str )
    {
      // The nested state keeps a reference to this comment so that it can return its text here
      // when the quote closes.
      TextState state = new CommentSingleQuotationState( this, str );
      this.OnStateChanged( state );
    }

  }

}

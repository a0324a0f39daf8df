using System;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
  /// <summary>
  /// Single quotation between Status
  /// When both lines feed the other status text.
  /// </summary>
  public class SingleQuotationState : NormalTextState
  {

    #region Member variable
    /// <summary>
    /// Holds the previous character. It is reset to empty after a backslash, so that a backslash
    /// escapes only the single character that follows it.
    /// </summary>
    private string m_lastString = string.Empty;
    /// <summary>
    /// True once a closing quote has been read. The next character that is not a quote then ends
    /// this state.
    /// </summary>
    private bool m_quotationFlag = false;

    /// <summary>
    /// Point of the single-quotation marks.
    /// </summary>
    protected bool QuotationFlag
    {
      get { return this.m_quotationFlag; }
      set { this.m_quotationFlag = value; }
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public SingleQuotationState( string text )
      : base( text )
    {
    }

    #endregion

    /// <summary>
    /// Read a character string.
    /// Do not keep the massive data required between the state read
    /// </summary>
    /// <param name="str">character</param>	
    public override void Read( string str )
    {
      switch ( str )
      {
        case "'":
          // A quote read right after a closing quote clears the flag, so a doubled quote stays
          // inside the string. For example, 'it''s' is read as one piece.
          this.ReadSingleQuotation();
          break;
        default:
          if ( this.QuotationFlag )
          {
            // A character after the closing quote starts the next state. It is not added to this
            // string.
            this.ChangeOtherState( str );
          }
          else
          {
            this.Builder.Append( str );
          }
          break;
      }

      // After a backslash the stored previous character is cleared. In the input \\' the quote is
      // therefore not treated as escaped.
      if ( this.m_lastString == "\\" )
        this.m_lastString = "";
      else
        this.m_lastString = str;
    }

    /// <summary>
    /// Read single quotation mark processing.
    /// </summary>
    protected virtual void ReadSingleQuotation()
    {
      // The quote is always appended, whether it opens, closes or is escaped.
      this.Builder.Append( "'" );
      if ( this.QuotationFlag )
      {
        this.QuotationFlag = false;
      }
      else
      {
        // A quote preceded by a backslash does not close the string.
        this.QuotationFlag = ( this.m_lastString != "\\" );
      }
    }

  }

}

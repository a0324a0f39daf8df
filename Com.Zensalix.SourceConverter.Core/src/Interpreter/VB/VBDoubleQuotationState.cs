using System;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{

  /// <summary>
  /// Double quotation between Status
  /// When both lines feed the other status text.
  /// </summary>
  public class VBDoubleQuotationState : NormalTextState
  {

    #region Member variable
    /// <summary>
    /// Holds the previous character. The Read logic sets it but never uses it.
    /// </summary>
    private string m_lastString = string.Empty;

    protected string LastString
    {
      get { return this.m_lastString; }
      set { this.m_lastString = value; }
    }

    private bool m_doubleQuotationFlag = false;

    /// <summary>
    /// Point of the double-quotation marks.
    /// </summary>
    protected bool DoubleQuotationFlag
    {
      get { return this.m_doubleQuotationFlag; }
      set { this.m_doubleQuotationFlag = value; }
    }    

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public VBDoubleQuotationState( string text )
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
      // VB strings have no backslash escape. Two quotes in a row are read as an escaped quote, so
      // "a""b" stays one string.
      switch ( str )
      {
        case "\"":
          this.ReadDoubleQuotation();
          // After a quote, Read returns before reaching the default branch, so a quote never ends
          // the state by itself.
          return;
         default :
          if ( this.DoubleQuotationFlag )
          {
            // A character after an odd number of quotes means the string has closed. That
            // character moves on to the next state.
            this.ChangeOtherState( str );
            break;
          }
          else
          {
            this.Builder.Append( str );
            this.DoubleQuotationFlag = false;
            this.LastString = str;
          }
          break;
      }     
    }    

    /// <summary>
    /// Read double quotation mark processing.
    /// </summary>
    protected virtual void ReadDoubleQuotation()
    {
      this.Builder.Append( "\"" );
      {
        // Each quote toggles the flag. The opening quote is part of the constructor text, so the
        // first quote read closes the string and a second one reopens it.
        this.DoubleQuotationFlag = !this.DoubleQuotationFlag;
        this.LastString = "\"";
      }

    }

  }
}

using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Plain
{
  /// <summary>
  /// Plain statement status
  /// Until the end of each row of status hold
  /// </summary>
  public class PlainTextState : TextState
  {

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public PlainTextState( string text )
      : base( text )
    {
    }

    #endregion

    /// <summary>
    /// Specifies a string to keep as a state.
    /// </summary>
    /// <param name="str">character</param>
    /// <returns>True or false</returns>	    
    protected override bool IsKeepState( string str )
    {
      // The state ends only on a line break, so a whole line up to CR or LF becomes one plain
      // piece. A single character "\r" and the pair "\r\n" are both checked, so either form of
      // input ends it.
      return ( str != "\r" && str != "\r\n" && str != "\n" );
    }

  }
}

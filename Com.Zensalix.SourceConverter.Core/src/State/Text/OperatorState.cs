using System;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
  /// <summary>
  /// Operator
  /// Amended until the end of the operator status
  /// </summary>
  public class OperatorState : NormalTextState
  {
    #region constant
    /// <summary>
    /// 条件文字
    /// </summary>
    public static readonly char[] OperatorChars = new char[]{
                                                             '=',
                                                             ';',
                                                             '[',
                                                             ']',
                                                             '(',
                                                             ')',
                                                             '+',
                                                             '-',
                                                             '/',
                                                             '*',
                                                             '%',
                                                             '!',
                                                             '&',
                                                             '|',
                                                             '^',
                                                             '~',
                                                             '?',
                                                             '<',
                                                             '>',
                                                           };

    /// <summary>
    /// 演算子
    /// </summary>
    public static readonly string[] OperatorStrings = new string[]{
                                                                    "&&",
                                                                    "||",
                                                                    "<<",
                                                                    ">>",
                                                                    "==",
                                                                    "!=",
                                                                    "<=",
                                                                    ">=",
                                                                  };
    #endregion

    #region Member variable
    /// <summary>
    /// Holds the last single character passed to IsKeepState, not the whole text.
    /// </summary>
    private string m_lastString = string.Empty;

    protected string LastString
    {
      get { return this.m_lastString; }
      set { this.m_lastString = value; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public OperatorState( string text )
      : base( text )
    {
      // The first character is the start of the first pair.
      this.LastString = text;
    }

    #endregion

    #region メソッド

    /// <summary>
    /// 状態を保持する文字列を指定する.
    /// </summary>
    /// <param name="str">文字</param>
    /// <returns>TrueならFalse</returns>		    
    protected override bool IsKeepState( string str )
    {
      // The pair is built from the previous character only, so a longer operator stays whole
      // while each neighbouring pair is listed. For example, "<<=" is one piece.
      string operatorStr = this.LastString + str;

      // The whole accumulated text plus the new character; it is used only for the comment-opener
      // test below.
      string tmpStr = this.Builder.ToString() + str;

      bool result = true;

      // Updated before the lookup, but operatorStr has already captured the old value.
      this.LastString = str;
      
      // Example: '!' then '=' keeps the '=' because '!=' is listed. A further '=' is kept too,
      // since '==' is listed, giving '!=='.
      result = Array.IndexOf( OperatorStrings, operatorStr ) >= 0;     

      // Only a refused character sets the flag; a kept one leaves it unchanged. Example: text '/'
      // reading '/' gives the unlisted pair '//', and tmpStr '//' then clears the flag.
      if(!result)
        this.IsProvideResultOnStateChanged = tmpStr != "//" && tmpStr != "/*";

      return result;
    }

    /// <summary>
    /// 状態遷移する文字を指定する.
    /// </summary>
    /// <param name="char">文字</param>
    /// <returns>状態遷移する文字ならTrue</returns>		        
    public static bool IsStateTrigger( char c )
    {
      // Performs a linear search of this base list; a subclass's hidden list is not consulted
      // here.
      return ( Array.IndexOf( OperatorChars, c ) >= 0 );
    }

    #endregion

  }

}

/*
 * Scans Visual Basic operators. It hides the base character and pair lists with VB versions. Its
 * IsKeepState keeps a character only while that character and the previous one form a compound
 * assignment such as '+=' or '&='.
 */
using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
  
  public class VBOperatorState : OperatorState
  {
      #region constant

      /// <summary>
      /// Holds the same characters as the SQL list: compared with the base class, ';' is dropped
      /// and '\\' is added. The field hides the base one rather than overriding it, so
      /// IsStateTrigger must be called on VBOperatorState to use this list.
      /// </summary>
      new public static readonly char[] OperatorChars = new char[]{
                                                              '=',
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
                                                              '\\',
                                                            };

    /// <summary>
    /// 演算子
    /// </summary>
    new public static readonly string[] OperatorStrings = new string[]{
                                                                  "&=",
                                                                  "*=",
                                                                  "/=",
                                                                  "\\=",
                                                                  "^=",
                                                                  "+=",
                                                                  "-=",
                                                                  };
      #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public VBOperatorState( string text )
      : base( text )
    {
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
      // LastString starts as the opening character, which the base constructor sets. Example: '+'
      // followed by '=' gives '+=', which is listed, so the '=' is kept.
      string operatorStr = this.LastString + str;

      string tmpStr = this.Builder.ToString() + str;


      this.LastString = str;

      // Any unlisted pair ends the state after its first character, so '<=', '<>' and '==' are not
      // kept together. Unlike the base class, no comment-opener check is made here, so
      // IsProvideResultOnStateChanged is left as it was.
      return Array.IndexOf( OperatorStrings, operatorStr ) >= 0;   
    }

    /// <summary>
    /// 状態遷移する文字を指定する.
    /// </summary>
    /// <param name="char">文字</param>
    /// <returns>状態遷移する文字ならTrue</returns>		        
    public static bool IsStateTrigger( char c )
    {
      return ( Array.IndexOf( OperatorChars, c ) >= 0 );
    }

    #endregion

  }

}

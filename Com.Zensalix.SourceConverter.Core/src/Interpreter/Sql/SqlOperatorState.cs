using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{

  public class SqlOperatorState : OperatorState
  {
    #region constant

    /// <summary>
    /// Hides the base OperatorChars. Compared with the base list, ';' is absent and '\\' is
    /// present. IsStateTrigger below reads this array, not the base one.
    /// </summary>
    static new public readonly char[] OperatorChars = new char[]{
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
                                                                    "*~"   
                                                                  };
    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public SqlOperatorState( string text )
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
      string operatorStr = this.LastString + str;

      string tmpStr = this.Builder.ToString() + str;

      bool result = true;

      // Only '*~' is listed, so the state grows past one character only for that pair. For
      // example, '<' followed by '=' ends the state after '<'.
      result = Array.IndexOf( OperatorStrings, operatorStr ) >= 0;

      this.LastString = str;

      // Unlike the base class, this is set on every call, not only when the pair is refused.
      // Example: text '-' reading '-' gives '--' and clears the flag. Text '+' reading '-' gives
      // '+-' and sets it.
      this.IsProvideResultOnStateChanged = tmpStr != "--" && tmpStr != "/*";

      return result;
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

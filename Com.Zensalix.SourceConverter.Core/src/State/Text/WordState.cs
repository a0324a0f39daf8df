/*
 * Builds a word from consecutive characters that are not in NoWordChars. IsStateTrigger starts a
 * word on any character outside that list. IsKeepState keeps taking characters until one from the
 * list appears.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{

  /// <summary>
  /// Word
  /// Amended until a space
  /// </summary>
  public class WordState : NormalTextState
  {
    #region constant
    /// <summary>
    /// Strings that are not words.
    /// </summary>
    public static readonly char[] NoWordChars = new char[]{
                                                            ' ',
                                                            '\t',
                                                            '=',
                                                            ';',
                                                            '.',
                                                            ',',
                                                            '[',
                                                            ']',
                                                            '{',
                                                            '}',
                                                            '\r',
                                                            '\n',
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
                                                            '\"',
                                                            '@',
                                                            ':',
                                                            '\'',
                                                            '\\',
                                                          };
    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    public WordState( string text )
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
      // str may hold several characters, and one delimiter anywhere in it is enough to refuse the
      // whole string. An empty string has nothing to check and is kept.
      foreach ( char chr in str )
      {
        if ( Array.IndexOf( NoWordChars, chr ) >= 0 )
          return false;
      }
      // Example: 'abc' followed by '1' stays one word, while 'a' followed by '.', ':', '-' or '@'
      // ends it.
      return true;
    }

    /// <summary>
    /// Word specifies a character that indicates the end of the state.
    /// </summary>
    /// <param name="char">character</param>
    /// <returns>State transition or characters if True</returns>		        
    public static bool IsStateTrigger( char c )
    {
      // Any character not in the list qualifies. That includes digits, '_', '$', '#', non-ASCII
      // letters and control characters such as '\v' or '\f'. The SQL and VB factories test the
      // operator and digit triggers first, so this acts as a broad fallback.
      return ( Array.IndexOf( NoWordChars, c ) < 0 );
    }
  }

}

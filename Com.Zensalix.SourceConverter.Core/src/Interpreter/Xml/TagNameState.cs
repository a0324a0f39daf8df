/*
 * Holds the states used when scanning XML: tag and attribute names, CDATA sections, text between
 * tags and '<!' declarations. Each class decides through IsKeepState whether the next character
 * still belongs to it. CdataState and MetaTagState remember that their closing mark has been seen
 * and refuse the character after it. The name states copy the token generator from the state they
 * follow, so they carry the same generator as that state.
 */
using System;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{

  /// <summary>
  /// Extends WordState but hides its delimiter list with one that omits '.', '-' and ':'. A name
  /// like 'xsl:for-each' or 'a.b' therefore stays one piece. IsStateTrigger is not redeclared, so
  /// starting a name still uses WordState's list.
  /// </summary>
  internal class TagNameState : WordState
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
                                                            '\'',
                                                            '\\',
                                                          };
    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    /// <param name="prevState">previous state</param>	
    public TagNameState( string text, TextState prevState )
      : base( text )
    {
      // prevState must not be null; its generator is reused for the name's text.
      this.TextTokenGenerator = prevState.TextTokenGenerator;
    }

    #endregion

    /// <summary>
    /// Specifies a string to keep as a state.
    /// </summary>
    /// <param name="str">character</param>
    /// <returns>True or false</returns>	    
    protected override bool IsKeepState( string str )
    {
      foreach ( char chr in str )
      {
        if ( Array.IndexOf( NoWordChars, chr ) >= 0 )
          return false;
      }
      return true;
    }
  }

  /// <summary>
  /// 属性名
  /// </summary>
  internal class AttributeNameState : TagNameState
  {
  #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text">text</param>	
    /// <param name="prevState">previous state</param>	
    public AttributeNameState( string text, TextState prevState )
      : base( text, prevState )
    {
      this.TextTokenGenerator = prevState.TextTokenGenerator;
    }

    #endregion
  }

  /// <summary>
  /// CDataを表す状態
  /// </summary>
  public class CdataState : NormalTextState
  {
    /// <summary>
    /// 終了を表すフラグ
    /// </summary>
    protected bool EndFlag
    {
      get { return this.m_endFlag; }
      set { this.m_endFlag = value; }
    }
    private bool m_endFlag = false;

    /// <summary>
    /// 前回の文字
    /// </summary>
    protected string LastString
    {
      get { return this.m_lastString; }
      set { this.m_lastString = value; }
    }
    private string m_lastString = string.Empty;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public CdataState( string text )
      : base( text )
    {
    }

    /// <summary>
    /// 状態を保持する文字列を指定する.
    /// </summary>
    /// <param name="str">文字</param>
    /// <returns>TrueならFalse</returns>		          
    protected override bool IsKeepState( string str )
    {
      // Once ']]>' has been read, every further character is refused. The end marker itself
      // therefore ends up inside the CDATA text.
      if ( this.EndFlag ) return false;

      string tmpStr = this.LastString + str;

      // LastString holds only the trailing ']' characters seen so far. Example: ']' gives ']', and
      // a second ']' gives ']]'. Then '>' makes ']]>' and sets EndFlag. A third ']' instead hits
      // ']]]' and leaves ']]' in place, so ']]]>' still ends the section.
      switch ( tmpStr )
      {
        case "]]>":
          this.EndFlag = true;
          break;
        case "]]]":
          break;
        case "]]":
          this.LastString = "]]";
          break;
        case "]":
          this.LastString = "]";
          break;
        default:
          // Any other character breaks a partial marker; for example, ']' followed by 'x' resets
          // LastString to empty.
          this.LastString = string.Empty;
          break;
      }
      return true;
    }
  }

  /// <summary>
  /// Holds the text between tags. It keeps everything except '&lt;', which begins markup and ends
  /// this state.
  /// </summary>
  public class InnerTextState : NormalTextState
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public InnerTextState( string text )
      : base( text )
    {
    }

    /// <summary>
    /// 状態を保持する文字列を指定する.
    /// </summary>
    /// <param name="str">文字</param>
    /// <returns>TrueならFalse</returns>		    
    protected override bool IsKeepState( string str )
    {
      return str != "<";
    }
  }

  public class MetaTagState : TagState
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public MetaTagState( string text )
      : base( text )
    {
    }

    /// <summary>
    /// 状態を保持する文字列を指定する.
    /// </summary>
    /// <param name="str">文字</param>
    /// <returns>TrueならFalse</returns>		    
    protected override bool IsKeepState( string str )
    {
      if ( this.ExitFlag ) return false;

      // Concatenating the StringBuilder calls its ToString, so this is the whole text so far plus
      // the new character. The openers are therefore matched only from the start of the state.
      string tmpStr = this.Builder + str;
      if ( tmpStr == "<!--" || tmpStr == "<![CDATA[" )
      {
        // When the text would become a comment or CDATA opener, the flag is cleared and the
        // opener's final character is refused. Example: text '<!-' reading '-'.
        this.IsProvideResultOnStateChanged = false;
        return false;
      }
      else
      {
        if ( str == ">" )
        {
          // The '>' itself is still kept, and ExitFlag makes the next call return false.
          this.ExitFlag = true;
        }
        return true;
      }
    }
  }

}

/*
 * Decides which Visual Basic words are keywords and which token each one becomes. Two static lists
 * are filled once by the static constructor, which the runtime runs before any member of the class
 * is used, and they are shared by every instance. OptionKeyWords lets each instance add words of
 * its own. IsKeyWord and CreateToken consult the same three lists. A word that IsKeyWord accepts
 * yields a KeyWordToken or a TypeKeyWordToken, and any other word yields a NormalTextToken.
 * Matching uses ArrayList.Contains, which compares strings by exact, case-sensitive equality.
 */
using System;
using System.Collections;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{

  /// <summary>
  /// VB文のキーワードを生成する
  /// </summary>
  public class VBKeyWordTokenFactory : IKeyWordTokenFactory
  {
    #region constant

    /// <summary>
    /// 予約語
    /// </summary>
    public static readonly ArrayList VBKeyWords = new ArrayList( 0 );
      
    /// <summary>
    /// タイプを表すキーワード
    /// </summary>
    public static readonly ArrayList TypeKeyWords = new ArrayList( 0 );

      #endregion

    #region Member variable

    /// <summary>
    /// Holds extra keywords for this instance only; words found here become KeyWordToken. The
    /// setter accepts any IList. A null list makes IsKeyWord and CreateToken throw for any word
    /// missing from both static lists, because Contains is then called on null.
    /// </summary>
    public IList OptionKeyWords
    {
      get { return this.m_optionKeyWords; }
      set { this.m_optionKeyWords = value; }
    }
    /// <summary>
    /// Starts empty, so a new factory recognises only the words in the static lists.
    /// </summary>
    private IList m_optionKeyWords = new ArrayList( 0 );
    #endregion

    #region initialize

    /// <summary>
    /// Static Constructor
    /// </summary>
    static VBKeyWordTokenFactory()
    {
      // 予約語を設定する
      VBKeyWords.AddRange( new string[]{		
                                            "AddHandler",
                                            "AddressOf",
                                            "Alias",
                                            "And",
                                            "AndAlso",
                                            "Ansi",
                                            "As",
                                            "Assembly",
                                            "Auto",
                                            "Boolean",
                                            "ByRef",
                                            "ByVal",
                                            "Call",
                                            "Case",
                                            "Catch",
                                            "CBool",
                                            "CByte",
                                            "CChar",
                                            "CDate",
                                            "CDec",
                                            "CDbl",
                                            "Char",
                                            "CInt",
                                            "Class",
                                            "CLng",
                                            "CObj",
                                            "Const",
                                            "CShort",
                                            "CSng",
                                            "CStr",
                                            "CType",
                                            "Date",
                                            "Declare",
                                            "Default",
                                            "Delegate",
                                            "Dim",
                                            "DirectCast",
                                            "Do",
                                            "Each",
                                            "Else",
                                            "ElseIf",
                                            "End",
                                            "Enum",
                                            "Erase",
                                            "Error",
                                            "Event",
                                            "Exit",
                                            "Explicit",
                                            "False",
                                            "Finally",
                                            "For",
                                            "Friend",
                                            "Function",
                                            "Get",
                                            "GetType",
                                            "GoSub",
                                            "GoTo",
                                            "Handles",
                                            "If",
                                            "Implements",
                                            "Imports",
                                            "In",
                                            "Inherits",
                                            "Interface",
                                            "Is",
                                            "Let",
                                            "Lib",
                                            "Like",
                                            "Loop",
                                            "Me",
                                            "Mod",
                                            "Module",
                                            "MustInherit",
                                            "MustOverride",
                                            "MyBase",
                                            "MyClass",
                                            "Namespace",
                                            "New",
                                            "Next",
                                            "Not",
                                            "Nothing",
                                            "NotInheritable",
                                            "NotOverridable",
                                            "Object",
                                            "On",
                                            "Option",
                                            "Optional",
                                            "Or",
                                            "OrElse",
                                            "Overloads",
                                            "Overridable",
                                            "Overrides",
                                            "ParamArray",
                                            "Preserve",
                                            "Private",
                                            "Property",
                                            "Protected",
                                            "Public",
                                            "RaiseEvent",
                                            "ReadOnly",
                                            "ReDim",
                                            "REM",
                                            "RemoveHandler",
                                            "Resume",
                                            "Return",
                                            "Select",
                                            "Set",
                                            "Shadows",
                                            "Shared",
                                            "Static",
                                            "Step",
                                            "Stop",
                                            "Structure",
                                            "Sub",
                                            "SyncLock",
                                            "Then",
                                            "Throw",
                                            "To",
                                            "True",
                                            "Try",
                                            "TypeOf",
                                            "Unicode",
                                            "Until",
                                            "Variant",
                                            "When",
                                            "While",
                                            "With",
                                            "WithEvents",
                                            "WriteOnly",
                                            "Xor",


                                          } );


      // These eight type names are the ones CreateToken turns into TypeKeyWordToken. None of them
      // appears in VBKeyWords. Type names such as Boolean, Char, Date and Object sit in the
      // reserved list instead, so they become a plain KeyWordToken.
      TypeKeyWords.AddRange( new string[]{					
                                            "Byte",
                                            "Decimal",
                                            "Double",
                                            "Integer",
                                            "Long",
                                            "Short",
                                            "Single",
                                            "String",

                                          } );


    }

    #endregion

    #region IKeyWordTokenFactory

    /// <summary>
    /// 指定した文字列がキーワードかどうか.
    /// </summary>
    /// <param name="str">文字列</param>
    /// <returns>キーワードならtrue</returns>	
    public virtual bool IsKeyWord( string str )
    {
      // The three tests short-circuit from left to right, and each list is searched linearly.
      // Example: 'Dim' and 'Integer' are keywords, but 'dim' and 'INTEGER' are not, because the
      // comparison is case-sensitive.
      return ( VBKeyWordTokenFactory.VBKeyWords.Contains( str ) 
               || VBKeyWordTokenFactory.TypeKeyWords.Contains( str )
               || this.OptionKeyWords.Contains(str));
    }


    /// <summary>
    /// キーワードトークンを生成する
    /// </summary>
    /// <param name="word">キーワードを表す文字列</param>
    /// <returns>キーワードのトークン</returns>	
    public virtual TextToken CreateToken( string word )
    {
      // Stays null until one of the lists matches; the null test below supplies the default.
      TextToken result = null;

      // The reserved list is checked first. A word that is also added to TypeKeyWords or
      // OptionKeyWords still gets a KeyWordToken from this branch.
      if ( VBKeyWords.Contains( word ) )
        result = new KeyWordToken( word );
      else if ( TypeKeyWords.Contains( word ) )
        result = new TypeKeyWordToken( word );
      else if ( this.OptionKeyWords.Contains( word ) )
        result = new KeyWordToken( word );
      // Covers words found in no list, so the method never returns null. For example, 'Foo'
      // becomes a NormalTextToken.
      if(result == null)
        result = new NormalTextToken( word );
      return result;
    }

    #endregion

  }

}

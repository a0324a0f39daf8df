/*
 * Chooses the Visual Basic state that starts at one character. Unlike the SQL factory, it looks
 * only at the character itself. readString and currentState are ignored, so no two-character
 * openers are recognised. A switch handles whitespace, the double quote, '#' and the apostrophe.
 * Every other character goes through the operator, digit and word triggers in that order, and
 * falls back to OtherState.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
  /// <summary>
  /// VBステートを生成するファクトリー
  /// </summary>
  public class VBStateFactory : ITextStateFactory
  {
    /// <summary>
    /// Token Generator.
    /// </summary>
    protected ITextTokenGenerator TokenGenerator
    {
      get { return this.m_tokenGenerator; }
      set { this.m_tokenGenerator = value; }
    }
    private ITextTokenGenerator m_tokenGenerator = new VBTextTokenGenerator();

    #region ITextStateFactory メンバ

    /// <summary>
    /// デフォルトステートをつくる.    
    /// </summary>
    /// <returns>デフォルトステート</returns>	
    public virtual TextState CreateDefaultState()
    {
      // Supplies no starting state; callers receive null.
      return null;
    }

    /// <summary>
    /// ステート遷移を入手する.
    /// </summary>
    /// <param name="char">読込む文字や文字列を指定する</param>
    /// <param name="readString">現在までの読込んだ文字列を指定する.</param>
    /// <param name="currentState">変更前の状態を指定する.</param>
    /// <returns>変更後のステート</returns>	
    protected virtual TextState CreateState( char c )
    {
      TextState result = null;

      switch ( c )
      {
        case '\t':
          result = new TabState( c.ToString() );
          break;
        case '"':
          // Uses the VB-specific quotation state, which VBTextTokenGenerator maps to
          // DoubleQuotationToken.
          result = new VBDoubleQuotationState( c.ToString() );
          break;
        case '#':
          result = new PreprocessorState( c.ToString() );
          break;
        case '\'':
          // In VB an apostrophe opens a comment, so it maps to SingleLineCommentState rather than
          // to a quotation state.
          result = new SingleLineCommentState( c.ToString() );
          break;
        case '\n':
        case '\r':
          result = new NewLineState( c.ToString() );
          break;   
        case ' ':
          result = new SpaceState( c.ToString() );
          break;
        case '\v':
        case '\f':             
        case '!':
        default:
          result = CreateOtherState( c );          
          break;
      }

      return result;
    }

    /// <summary>
    /// ステート遷移を入手する.
    /// </summary>
    /// <param name="char">読込む文字や文字列を指定する</param>
    /// <returns>変更後のステート</returns>	
    private TextState CreateOtherState( char c )
    {
      TextState result = null;


      // Digits also pass WordState.IsStateTrigger because they are not in its delimiter list, so
      // DigitState must be asked before WordState.
      if ( VBOperatorState.IsStateTrigger( c ) )
        result = new VBOperatorState( c.ToString() );
      else if ( DigitState.IsStateTrigger( c ) )
        result = new DigitState( c.ToString() );
      else if ( WordState.IsStateTrigger( c ) )
        result = new WordState( c.ToString() );
      else
        result = new OtherState( c.ToString() );

      return result;
    }

    /// <summary>
    /// ステート遷移を入手する.
    /// </summary>
    /// <param name="char">読込む文字や文字列を指定する</param>
    /// <param name="readString">現在までの読込んだ文字列を指定する.</param>
    /// <param name="currentState">変更前の状態を指定する.</param>
    /// <returns>変更後のステート</returns>	
    public virtual TextState CreateState( char c, string readString, TextState currentState )
    {
      TextState result = CreateState( c );

      // Every returned state shares the single VBTextTokenGenerator held by this factory.
      result.TextTokenGenerator = this.TokenGenerator;
      return result;
    }

    #endregion
  }

}

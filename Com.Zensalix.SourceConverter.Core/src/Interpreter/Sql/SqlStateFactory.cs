using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
  public class SqlStateFactory : ITextStateFactory
  {
    /// <summary>
    /// Token Generator.
    /// </summary>
    protected ITextTokenGenerator TokenGenerator
    {
      get { return this.m_tokenGenerator; }
      set { this.m_tokenGenerator = value; }
    }
    private ITextTokenGenerator m_tokenGenerator = new SqlTextTokenGenerator();

    #region ITextStateFactory メンバ

    /// <summary>
    /// デフォルトステートをつくる.    
    /// </summary>
    /// <returns>デフォルトステート</returns>	
    public virtual TextState CreateDefaultState()
    {
      // Returns null rather than a starting state, unlike the plain-text factory.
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
          result = new DoubleQuotationState( c.ToString() );
          break;
        case '\'':
          result = new SingleQuotationState( c.ToString() );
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
          // '\v', '\f' and '!' share the default path. '!' is in SqlOperatorState.OperatorChars
          // and so becomes an operator state.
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


      // Digits are not in WordState.NoWordChars, so the word test would accept them; DigitState is
      // therefore asked before WordState.
      if ( SqlOperatorState.IsStateTrigger( c ) )
        result = new SqlOperatorState( c.ToString() );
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
      TextState result = currentState;
      string str = readString+c;
      switch ( str )
      {
        case "/*":
          result = new SqlMultiLineCommentState( str );
          break;
        case "--":
          result = new SingleLineCommentState( str );
          break;
        default:
          result = CreateState( c );
          break;
      }
      
      // Every returned state shares the factory's single generator instance, which the
      // TokenGenerator setter replaces for states created afterwards.
      result.TextTokenGenerator = this.m_tokenGenerator;
      return result;
    }

    #endregion
  }

}

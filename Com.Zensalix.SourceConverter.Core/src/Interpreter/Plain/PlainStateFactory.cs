using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Plain
{
  /// <summary>
  /// Create Plain status
  /// </summary>
  public class PlainStateFactory : ITextStateFactory
  {
    /// <summary>
    /// Token Generator.
    /// </summary>
    protected ITextTokenGenerator TokenGenerator
    {
      get { return this.m_tokenGenerator; }
      set { this.m_tokenGenerator = value; }
    }
    /// <summary>
    /// Every state this factory creates shares this one generator, because CreateState assigns it
    /// to each new state.
    /// </summary>
    private ITextTokenGenerator m_tokenGenerator = new TypeMapTextTokenGenerator( new PlainKeyWordsTokenFactory() );

    #region ITextStateFactory メンバ

    /// <summary>
    /// Place the default state.    
    /// </summary>
    /// <returns>default state</returns>	
    public virtual TextState CreateDefaultState()
    {
      // The starting state holds no text yet; the first character read is appended to it.
      return new PlainTextState( string.Empty );
    }

    /// <summary>
    /// I plan the state change    
    /// </summary>
    /// <param name="c">Specify a character or string to read</param>
    /// <param name="readString">Specifies a read text column.</param>
    /// <param name="currentState">Specify the status of the change before.</param>
    /// <returns>After change state</returns>	
    public virtual TextState CreateState( char c, string readString, TextState currentState )
    {
      TextState result = null;
      switch ( c )
      {
        // A tab, CR or LF each start their own state, so line breaks end a plain run and tabs are
        // emitted separately.
        case '\t':
          result = new TabState( c.ToString() );
          break;
        case '\n':
        case '\r':
          result = new NewLineState( c.ToString() );
          break;
        // Every other character, spaces and operators included, is read as plain text.
        default:
          result = new PlainTextState( c.ToString() );
          break;
      }

      // The generator is attached after the switch, so every branch gets it; a new case that
      // returns early would leave it unset.
      result.TextTokenGenerator = this.TokenGenerator;
      return result;
    }

    #endregion
  }

}

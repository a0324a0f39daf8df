/*
 * Combines SQL keyword lookup with map entries for the two SQL-specific state types.
 * SqlMultiLineCommentState text becomes a MultiLineCommentToken and SqlOperatorState text becomes
 * an OperatorToken.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{
  /// <summary>
  /// TextTokenGenerator for Sql
  /// </summary>
  public class SqlTextTokenGenerator : TypeMapTextTokenGenerator
  {

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public SqlTextTokenGenerator()
      : base( new SqlKeyWordsTokenFactory() )
    {
      this.DelegateMap[typeof( SqlMultiLineCommentState )] = delegate( string text ) { return new MultiLineCommentToken( text ); };
      this.DelegateMap[typeof( SqlOperatorState )] = delegate( string text ) { return new OperatorToken( text ); };
    }
    #endregion

  }

}

/*
 * Classifies SQL words without regard to case. Both lookups upper-case the word before searching
 * the upper-case static lists, while the token keeps the spelling as written. The static
 * constructor fills the lists once, and the reserved list is checked before the type list.
 */
using System.Collections;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Sql
{

  /// <summary>
  /// SQL文のキーワードを生成する
  /// </summary>
  public class SqlKeyWordsTokenFactory : IKeyWordTokenFactory
  {
    #region constant

    /// <summary>
    /// 予約語(大文字)
    /// </summary>
    public static readonly ArrayList SqlKeyWords = new ArrayList( 0 );

    /// <summary>
    /// タイプを表すキーワード(大文字)
    /// </summary>
    public static readonly ArrayList TypeKeyWords = new ArrayList( 0 );

    #endregion

    #region initialize

    /// <summary>
    /// Static Constructor
    /// </summary>
    static SqlKeyWordsTokenFactory()
    {
      // Entries must stay upper case, because the lookups only ever search for upper-cased text.
      SqlKeyWords.AddRange( new string[]{ "ADD", "ALL", "ALTER", "AND", "AS", "ASC", "BEGIN", "BETWEEN", "BY", "CASE", "CHECK",
        "COMMIT", "CONSTRAINT", "CREATE", "CROSS", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXISTS",
        "FOREIGN", "FROM", "FULL", "GRANT", "GROUP", "HAVING", "IN", "INDEX", "INNER", "INSERT", "INTO", "IS", "JOIN", "KEY",
        "LEFT", "LIKE", "NOT", "NULL", "ON", "OR", "ORDER", "OUTER", "PRIMARY", "REFERENCES", "REVOKE", "RIGHT", "ROLLBACK",
        "SELECT", "SET", "TABLE", "THEN", "TRUNCATE", "UNION", "UNIQUE", "UPDATE", "VALUES", "VIEW", "WHEN", "WHERE", "WITH" } );

      TypeKeyWords.AddRange( new string[]{ "BIGINT", "BINARY", "BIT", "BLOB", "BOOLEAN", "CHAR", "CLOB", "DATE", "DATETIME",
        "DECIMAL", "DOUBLE", "FLOAT", "INT", "INTEGER", "NCHAR", "NUMBER", "NUMERIC", "NVARCHAR", "REAL", "SMALLINT", "TEXT",
        "TIME", "TIMESTAMP", "TINYINT", "VARCHAR", "VARCHAR2" } );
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
      // SQL ignores case, so the word is compared in upper case.
      string word = str.ToUpperInvariant();
      // ToUpperInvariant keeps the match independent of the current culture; under a Turkish
      // culture ToUpper would give a dotted capital I, and "inner" would miss INNER.
      return ( SqlKeyWords.Contains( word ) || TypeKeyWords.Contains( word ) );
    }

    /// <summary>
    /// キーワードトークンを生成する
    /// </summary>
    /// <param name="word">キーワードを表す文字列</param>
    /// <returns>キーワードのトークン</returns>
    public virtual TextToken CreateToken( string word )
    {
      // The upper-case copy is used only for lookup. For example, "select" finds SELECT and gives
      // KeyWordToken("select"), so the output keeps the source's case.
      string upper = word.ToUpperInvariant();
      if ( SqlKeyWords.Contains( upper ) )
        return new KeyWordToken( word );
      // For example, "varchar2" matches VARCHAR2 and gives a TypeKeyWordToken.
      if ( TypeKeyWords.Contains( upper ) )
        return new TypeKeyWordToken( word );
      // Reached only by words in neither list; TypeMapTextTokenGenerator calls CreateToken only
      // after IsKeyWord has returned true.
      return new NormalTextToken( word );
    }

    #endregion

  }

}

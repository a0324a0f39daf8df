/*
 * Treats no text as a keyword: IsKeyWord answers false for every input and CreateToken wraps
 * whatever word it is given in a NormalTextToken, so plain text gets no keyword tokens.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Plain
{
  /// <summary>
  /// Plain文のキーワードを生成する
  /// </summary>
  public class PlainKeyWordsTokenFactory : IKeyWordTokenFactory
  {
    #region IKeyWordTokenFactory メンバ

    /// <summary>
    /// 指定した文字列がキーワードかどうか.
    /// </summary>
    /// <param name="str">文字列</param>
    /// <returns>キーワードならtrue</returns>	
    public virtual bool IsKeyWord( string str )
    {
      // The result is the same constant for any input, including null or empty strings.
      return false;
    }

    /// <summary>
    /// キーワードトークンを生成する
    /// </summary>
    /// <param name="word">キーワードを表す文字列</param>
    /// <returns>キーワードのトークン</returns>	
    public virtual TextToken CreateToken( string word )
    {
      // A new token is built on each call, and null is never returned.
      return new NormalTextToken( word );
    }

    #endregion
  }

}

/*
 * Lets states ask whether a word is a keyword and build the matching token; XmlKeyWordTokenFactory
 * falls back to NormalTextToken.
 */
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    public interface IKeyWordTokenFactory
    {
        /// <summary>
        /// 指定した文字列がキーワードかどうかを取得する
        /// </summary>
        bool IsKeyWord(string str);

        /// <summary>
        /// キーワードかどうかを判断し、トークンを作成する。
        /// </summary>
        TextToken CreateToken(string str);
    }
}

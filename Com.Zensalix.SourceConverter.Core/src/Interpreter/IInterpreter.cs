using System.IO;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
    /// <summary>
    /// 解釈器
    /// </summary>
    public interface IInterpreter<T>
    {
        /// <summary>
        /// 名前を取得する。
        /// </summary>
        string Name { get;}

        /// <summary>
        /// Streamを解釈する。
        /// </summary>
        T Interpret(Stream s);

        /// <summary>
        /// 文字列を解釈する。
        /// </summary>
        T Interpret(string data);
    }
}

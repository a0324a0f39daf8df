/*
 * Operator text, given its own type for rule lookup.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 演算子
    /// </summary>
    public class OperatorToken : NormalTextToken
    {
        public OperatorToken(string str) : base(str)
        {
        }
    }
}

/*
 * Text of no other kind, with its own rule type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class OtherToken : NormalTextToken
    {
        public OtherToken(string str) : base(str)
        {
        }
    }
}

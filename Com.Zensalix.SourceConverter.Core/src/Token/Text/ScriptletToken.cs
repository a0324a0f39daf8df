/*
 * Scriptlet text, distinguished by type for rule lookup.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class ScriptletToken : NormalTextToken
    {
        public ScriptletToken(string str) : base(str)
        {
        }
    }
}

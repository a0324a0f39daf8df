/*
 * Preprocessor directive text, as a distinct rule type.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class PreprocessorToken : NormalTextToken
    {
        public PreprocessorToken(string str) : base(str)
        {
        }
    }
}

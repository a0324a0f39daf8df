/*
 * Metadata text, with its own type for rule selection.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// MetaDataに関するトークン
    /// </summary>
    public class MetaDataToken : NormalTextToken
    {
        public MetaDataToken(string str) : base(str)
        {
        }
    }
}

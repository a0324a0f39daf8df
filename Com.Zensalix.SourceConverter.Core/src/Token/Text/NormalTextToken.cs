/*
 * Text token whose ToString returns Text, the value that output and rules work from.
 */
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    /// <summary>
    /// 文字列を示すトークン
    /// </summary>
    public class NormalTextToken : TextToken
    {
        #region フィールドとプロパティ
        #region Text

        private string m_text;
        public virtual string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        #endregion
        #region prefix

        /// <summary>
        /// Prefix and Suffix default to empty and are not part of ToString, so rendering ignores
        /// them.
        /// </summary>
        public string Prefix
        {
            get { return m_prefix; }
            set { m_prefix = value; }
        }
        private string m_prefix = string.Empty;

        #endregion
        #region suffix

        public string Suffix
        {
            get { return m_suffix; }
            set { m_suffix = value; }
        }
        private string m_suffix = string.Empty;

        #endregion
        #endregion
        #region コンストラクタ

        public NormalTextToken(string text)
        {
            // Assigns through the virtual setter, so a subclass override of Text receives the
            // value.
            this.Text = text;
        }

        #endregion

        public override string ToString()
        {
            return this.Text;
        }
    }
}

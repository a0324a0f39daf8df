/*
 * Holds one rendering rule read from a rule or default element: an optional description, the token
 * type name, and prefix, suffix and script texts gathered from child elements.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using System.Xml;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
    public class TokenRule
    {
        #region フィールドとプロパティ
        #region description

        private string m_description = string.Empty;
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        #endregion
        #region tokenType

        private string m_tokenType;
        public string TokenType
        {
            get { return m_tokenType; }
            set { m_tokenType = value; }
        }

        #endregion
        #region prefix

        private string m_prefix;
        public string Prefix
        {
            get { return m_prefix; }
            set { m_prefix = value; }
        }

        #endregion
        #region suffix

        private string m_suffix;
        public string Suffix
        {
            get { return m_suffix; }
            set { m_suffix = value; }
        }

        #endregion
        #region script

        private string m_script;
        public string Script
        {
            get { return m_script; }
            set { m_script = value; }
        }

        #endregion
        #endregion
        #region コンストラクタ

        public TokenRule(XmlElement ruleElement)
        {
            XmlAttribute descAttri = ruleElement.Attributes["description"];
            if (descAttri != null)
                m_description = descAttri.Value;

            // A default element carries no type, so TokenType stays null. Any other element needs
            // a type attribute, or the null attribute lookup throws NullReferenceException.
            if (ruleElement.Name != "default")
                m_tokenType = ruleElement.Attributes["type"].Value;

            // Only direct children match, and the InnerText of repeated elements is joined in
            // document order, e.g. prefixes A and B give AB. With no such child the field stays
            // null, not empty, unlike Description, which defaults to empty.
            foreach (XmlElement prefix in ruleElement.SelectNodes("prefix"))
            {
                m_prefix += prefix.InnerText;
            }

            foreach (XmlElement suffix in ruleElement.SelectNodes("suffix"))
            {
                m_suffix += suffix.InnerText;
            }

            foreach (XmlElement script in ruleElement.SelectNodes("script"))
            {
                m_script += script.InnerText;
            }
        }
        #endregion
    }
}

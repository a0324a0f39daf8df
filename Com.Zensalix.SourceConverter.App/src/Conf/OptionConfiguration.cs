/*
 * Holds five boolean conversion options, starting from the field defaults and optionally
 * overridden from a settings element. Values are read from boolean child elements under one or
 * more <convert> children of that element. A text value that cannot be parsed throws out of the
 * constructor. In Configuration, that exception leads to a fresh all-default instance.
 */
using System;
using System.Xml;

namespace Com.Zensalix.SourceConverter.App.Conf
{
    /// <summary>
    /// オプション設定クラスです。
    /// </summary>
    public class OptionConfiguration
    {
        /// <summary>
        /// オプション設定を取得、設定します。
        /// </summary>
        public bool IsOptimizeHeadSpace
        {
            get { return m_optimizeHeadSpace; }
            set { m_optimizeHeadSpace = value; }
        }
        /// <summary>
        /// Defaults apply whenever the element or the matching child is missing: two options start
        /// true (auto extension and auto preview) and three start false.
        /// </summary>
        private bool m_optimizeHeadSpace = false;

        /// <summary>
        /// オプション設定を取得、設定します。
        /// </summary>
        public bool IsSpecialSetting
        {
            get { return m_isSpecialSetting; }
            set { m_isSpecialSetting = value; }
        }
        private bool m_isSpecialSetting = false;

        /// <summary>
        /// オプション設定を取得、設定します。
        /// </summary>
        public bool IsAutoExtension
        {
            get { return m_isAutoExtension; }
            set { m_isAutoExtension = value; }
        }
        private bool m_isAutoExtension = true;

        /// <summary>
        /// オプション設定を取得、設定します。
        /// </summary>
        public bool IsAutoPreview
        {
            get { return m_isAutoPreview; }
            set { m_isAutoPreview = value; }
        }
        private bool m_isAutoPreview = true;

        /// <summary>
        /// オプション設定を取得、設定します。
        /// </summary>
        public bool IsAutoClipboard
        {
            get { return m_isAutoClipboard; }
            set { m_isAutoClipboard = value; }
        }
        private bool m_isAutoClipboard = false;

        /// <summary>
        /// デフォルトのコンストラクタです。
        /// </summary>
        public OptionConfiguration()
            : this(null)
        {

        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="elm">読み込むXML要素</param>
        public OptionConfiguration(XmlElement elm)
        {
            // A null element, as passed by the parameterless constructor, keeps every default.
            if (elm == null)
                return;

            // All <convert> children are read in document order, so a value in a later one
            // overrides the same value in an earlier one.
            XmlNodeList convertNodes = elm.SelectNodes("convert");
            foreach (XmlElement convertElm in convertNodes)
            {
                foreach (XmlElement e in convertElm.SelectNodes("IsOptimizeHeadSpace"))
                {
                    // Boolean.Parse accepts "true" or "false" in any case with surrounding
                    // whitespace; text such as "yes" or "1" throws FormatException. When several
                    // matching children appear, the last one wins.
                    IsOptimizeHeadSpace = Boolean.Parse(e.InnerText);
                }

                foreach (XmlElement e in convertElm.SelectNodes("IsSpecialSetting"))
                {
                    IsSpecialSetting = Boolean.Parse(e.InnerText);
                }

                foreach (XmlElement e in convertElm.SelectNodes("IsAutoExtension"))
                {
                    IsAutoExtension = Boolean.Parse(e.InnerText);
                }

                foreach (XmlElement e in convertElm.SelectNodes("IsAutoPreview"))
                {
                    IsAutoPreview = Boolean.Parse(e.InnerText);
                }

                foreach (XmlElement e in convertElm.SelectNodes("IsAutoClipboard"))
                {
                    IsAutoClipboard = Boolean.Parse(e.InnerText);
                }
            }
        }
    }
}

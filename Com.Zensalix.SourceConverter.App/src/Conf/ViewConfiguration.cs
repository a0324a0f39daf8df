/*
 * Holds attributes and text for the <head> and <body> of the HTML page built around converted
 * output. The constructor reads them from <html>/<head> and <html>/<body> under the given element;
 * with no element, everything stays empty. BuildHtml wraps the result of BuildHead and of
 * BuildBody(body) in <html> tags. BuildHead also inserts a <base> tag pointing at the entry
 * assembly's folder. Both builders are virtual, so subclasses can change the markup while still
 * going through BuildHtml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.SourceConverter.App.Conf
{
    /// <summary>
    /// 表示設定クラスです。
    /// </summary>
    public class ViewConfiguration
    {
        /// <summary>
        /// 表示設定を取得します。
        /// </summary>
        public IDictionary<string, string> HeadAttributeMap
        {
            get { return m_headAttributeMap; }
        }
        /// <summary>
        /// Readonly with a getter only, so the map is filled by SetHead or by callers mutating it,
        /// never replaced.
        /// </summary>
        private readonly IDictionary<string, string> m_headAttributeMap = new Dictionary<string, string>();

        /// <summary>
        /// ヘッドの本体を取得、設定します。
        /// </summary>
        public string HeadBody
        {
            get { return m_headBody; }
            set { m_headBody = value; }
        }
        /// <summary>
        /// Starts empty rather than null so the builders can append it without a check; the same
        /// holds for the prefix and suffix.
        /// </summary>
        private string m_headBody = string.Empty;

        /// <summary>
        /// 表示設定を取得します。
        /// </summary>
        public IDictionary<string, string> BodyAttributeMap
        {
            get { return m_bodyAttributeMap; }
        }
        private readonly IDictionary<string, string> m_bodyAttributeMap = new Dictionary<string, string>();

        /// <summary>
        /// ボディの前に付加する文字列を取得、設定します。
        /// </summary>
        public string BodyPrefix
        {
            get { return m_bodyPrefix; }
            set { m_bodyPrefix = value; }
        }
        private string m_bodyPrefix = string.Empty;

        /// <summary>
        /// ボディの後ろに付加する文字列を取得、設定します。
        /// </summary>
        public string BodySuffix
        {
            get { return m_bodySuffix; }
            set { m_bodySuffix = value; }
        }
        private string m_bodySuffix = string.Empty;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ViewConfiguration()
            : this(null)
        {

        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="elm">読み込むXML要素</param>
        public ViewConfiguration(XmlElement elm)
        {
            // With no element, BuildHtml still yields a valid skeleton with no attributes and no
            // head or body text.
            if (elm == null)
                return;

            XmlNodeList htmlNodes = elm.SelectNodes("html");
            // Repeated html, head or body elements are merged: attributes with the same name take
            // the value read last, and the text takes the last element's value.
            foreach (XmlElement htmlElm in htmlNodes)
            {
                foreach (XmlElement e in htmlElm.SelectNodes("head"))
                {
                    SetHead(e);
                }
                foreach (XmlElement e in htmlElm.SelectNodes("body"))
                {
                    SetBody(e);
                }
            }
        }

        /// <summary>
        /// ヘッドの設定を行います。
        /// </summary>
        /// <param name="elm"></param>
        protected virtual void SetHead(XmlElement elm)
        {
            foreach (XmlAttribute attr in elm.Attributes)
            {
                // The indexer overwrites, so a duplicate attribute name from a later head element
                // does not throw.
                HeadAttributeMap[attr.Name] = attr.Value;
            }

            // InnerText joins the text of all descendants without their tags, so markup placed
            // inside <head> in the settings file loses its tags here.
            HeadBody = elm.InnerText;
        }

        /// <summary>
        /// ボディの設定を行います。
        /// </summary>
        /// <param name="elm"></param>
        protected virtual void SetBody(XmlElement elm)
        {
            foreach (XmlAttribute attr in elm.Attributes)
            {
                BodyAttributeMap[attr.Name] = attr.Value;
            }

            // Only the last prefix and last suffix are kept; if none are present, the earlier
            // value stays.
            foreach (XmlElement e in elm.SelectNodes("prefix"))
                BodyPrefix = e.InnerText;
            foreach (XmlElement e in elm.SelectNodes("suffix"))
                BodySuffix = e.InnerText;
        }

        /// <summary>
        /// タグで囲んだヘッド設定を取得します。
        /// </summary>
        /// <returns>ヘッド設定</returns>
        public virtual string BuildHead()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<head");
            foreach (string attrName in HeadAttributeMap.Keys)
            {
                // For example, an entry lang → ja appends ` lang="ja"`, so the tag becomes `<head
                // lang="ja">`.
                sb.Append(" " + attrName + "=\"" + HeadAttributeMap[attrName] + "\"");
            }
            sb.Append(">");
            sb.Append(Environment.NewLine);

            // Backslashes become slashes and a trailing slash is added: an assembly folder of
            // C:\App gives `<base href="C:/App/">`. Relative URLs in HeadBody then resolve against
            // the program's folder.
            sb.Append("<base href=\"" + Utils.EntryAssemblyDirectory.Replace("\\", "/") + "/\">");
            sb.Append(Environment.NewLine);

            sb.Append(HeadBody);
            sb.Append(Environment.NewLine);
            sb.Append("</head>");
            return sb.ToString();
        }

        /// <summary>
        /// タグで囲んだボディを取得します。
        /// </summary>
        /// <param name="body">ボディの内容</param>
        /// <returns>ボディ</returns>
        public virtual string BuildBody(string body)
        {
            // The output is the opening tag with the body attributes, a newline, then prefix +
            // body + suffix with nothing between them, then a newline and </body>.
            StringBuilder sb = new StringBuilder();
            sb.Append("<body");
            foreach (string attrName in BodyAttributeMap.Keys)
            {
                sb.Append(" " + attrName + "=\"" + BodyAttributeMap[attrName] + "\"");
            }
            sb.Append(">");
            sb.Append(Environment.NewLine);

            sb.Append(BodyPrefix);
            sb.Append(body);
            sb.Append(BodySuffix);

            sb.Append(Environment.NewLine);
            sb.Append("</body>");
            return sb.ToString();
        }

        /// <summary>
        /// 文字列からHTMLタグを持つ文字列を作成します。
        /// </summary>
        /// <param name="body">ボディの内容</param>
        /// <returns>HTMLタグを持つ文字列</returns>
        public virtual string BuildHtml(string body)
        {
            // The result has the html, head and body parts on separate lines, in that order, each
            // built by the virtual builders.
            StringBuilder sb = new StringBuilder();
            sb.Append("<html>");
            sb.Append(Environment.NewLine);

            sb.Append(BuildHead());
            sb.Append(Environment.NewLine);

            sb.Append(BuildBody(body));
            sb.Append(Environment.NewLine);

            sb.Append("</html>");
            return sb.ToString();
        }
    }
}

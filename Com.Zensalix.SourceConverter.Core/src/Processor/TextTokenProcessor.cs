/*
 * Maps each token to output text through rules read from an XML document. The constructor turns
 * every rule element into a delegate keyed by a token type's full name and lets default elements
 * replace DefaultRule. GetResult then picks a delegate by the token's exact runtime type.
 * Subclasses change rendering by overriding CreateResultDelegate.
 */
using System;
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.Token;
using System.Xml;
using System.Reflection;

namespace Com.Zensalix.SourceConverter.Core.Processor
{
    public delegate object GetResultDelegate(TextToken token);

    public class TextTokenProcessor
    {
        #region フィールドとプロパティ
        #region tokenRules

        protected IDictionary<string, GetResultDelegate> TokenRules
        {
            get { return m_tokenRules; }
        }
        private readonly IDictionary<string, GetResultDelegate> m_tokenRules = new Dictionary<string, GetResultDelegate>();

        #endregion
        #region tokenTypePrefix

        public string TokenTypePrefix
        {
            get { return m_tokenTypePrefix; }
        }
        private string m_tokenTypePrefix = string.Empty;

        #endregion
        #region defaultRule
        /// <summary>
        /// Applies to any token without a matching rule until a default element replaces it; it
        /// yields the token's ToString with nothing added.
        /// </summary>
        protected GetResultDelegate DefaultRule = (token) =>
        {
            return string.Empty + token;
        };

        #endregion
        #endregion
        #region メソッド
        public virtual object GetResult(TextToken token)
        {
            try
            {
                // Lookup uses the exact runtime type, so a subclass such as DocumentCommentToken
                // does not inherit a SingleLineCommentToken rule. A missing key or any exception
                // from the rule falls back to DefaultRule.
                return TokenRules[token.GetType().FullName](token);
            }
            catch
            {
                return DefaultRule(token);
            }
        }

        public static TextTokenProcessor LoadFrom(string str)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(str);
            return new TextTokenProcessor(doc);
        }
        #endregion

        #region コンストラクタ

        public TextTokenProcessor(XmlDocument doc)
        {
            try
            {
                // Only the first rules child of the document element is read; without one, the
                // processor keeps no rules and the base DefaultRule.
                XmlElement root = doc.DocumentElement["rules"];
                if (root == null)
                {
                    return;
                }

                m_tokenTypePrefix = GetPrefix(root);

                foreach (XmlElement ruleElement in root.SelectNodes("rule"))
                {
                    TokenRule rule = new TokenRule(ruleElement);
                    string fullname = GetTypeFullName(rule.TokenType);
                    // A later rule for the same resolved type overwrites an earlier one, and among
                    // several default elements the last one wins.
                    GetResultDelegate d = CreateResultDelegate(fullname, rule);
                    if (d != null)
                        TokenRules[fullname] = d;
                }

                foreach (XmlElement defRuleElement in root.SelectNodes("default"))
                {
                    TokenRule rule = new TokenRule(defRuleElement);
                    GetResultDelegate d = CreateResultDelegate(null, rule);
                    if (d != null)
                        DefaultRule = d;
                }
            }
            catch (XmlException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Other failures, such as a rule without a type attribute, surface as an
                // XmlException with the original as inner exception.
                throw new XmlException("設定ファイルが正しくありません。", e);
            }
        }

        private string GetPrefix(XmlElement root)
        {
            XmlAttribute attri = root.Attributes["typePrefix"];
            if (attri == null)
                return string.Empty;
            string str = attri.Value;
            // A prefix like A.B becomes A.B., ready to join to a type name; an empty value stays
            // empty.
            if (str.Length > 0 && str[str.Length -1] != '.')
                return str + ".";
            return str;
        }

        public virtual string GetTypeFullName(string typeName)
        {
            // Prefers the name with Token appended. With prefix
            // Com.Zensalix.SourceConverter.Core.Token.Text. and type Comment this resolves to the
            // CommentToken class. If neither form is found among loaded types, the plain form is
            // returned anyway.
            string result = TokenTypePrefix + typeName + "Token";
            if (ForName(result) != null)
                return result;

            result = TokenTypePrefix + typeName;
            if (ForName(result) != null)
                return result;

            return result;
        }

        protected virtual GetResultDelegate CreateResultDelegate(string typeFullName, TokenRule rule)
        {
            return delegate(TextToken token)
            {
                return string.Empty + rule.Prefix + token + rule.Suffix;
            };
        }

        public static Type ForName(string typeName, Assembly[] assemblys)
        {
            // Type.GetType is tried first, then each assembly in order; the first match wins, and
            // null means none had it.
            Type type = Type.GetType(typeName);
            if (type != null)
                return type;

            foreach (Assembly assembly in assemblys)
            {
                type = assembly.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }

        public static Type ForName(string typeName)
        {
            // Only assemblies already loaded into the current AppDomain are searched.
            return ForName(typeName, System.AppDomain.CurrentDomain.GetAssemblies());
        }

        #endregion
    }
}

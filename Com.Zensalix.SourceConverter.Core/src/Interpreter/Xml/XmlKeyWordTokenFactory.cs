/*
 * Classifies words for XML text. A word in the static XmlKeyWords or the per-instance
 * OptionKeyWords becomes a KeyWordToken, a word in TypeKeyWords a TypeKeyWordToken, and anything
 * else a NormalTextToken. Matching uses ArrayList.Contains, so it is exact and case-sensitive.
 */
using System;
using System.Collections;
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlKeyWordTokenFactory : IKeyWordTokenFactory
    {
        /// <summary>
        /// XML固有のキーワード
        /// </summary>
        public static readonly ArrayList XmlKeyWords;
        /// <summary>
        /// XML固有の型に関するキーワード
        /// </summary>
        public static readonly ArrayList TypeKeyWords;
        /// <summary>
        /// .aspxやjspなどで使用されるオプションのキーワード
        /// .aspx(Visual Studio.NETの場合のみ)かjsp（Java）かを判断する場合に使用する。
        /// </summary>
        public IList OptionKeyWords
        {
            get { return m_optionKeyWords; }
            set { m_optionKeyWords = value; }
        }
        private IList m_optionKeyWords = new ArrayList(0);

        /// <summary>
        /// The lists are static and mutable, so entries added later affect every instance;
        /// TypeKeyWords starts empty.
        /// </summary>
        static XmlKeyWordTokenFactory()
        {
            XmlKeyWords = new ArrayList(0);
            TypeKeyWords = new ArrayList(0);

            XmlKeyWords.AddRange(new string[]
			{
				"version",
				"encoding",
				"standalone",
				"xml",
			});

            TypeKeyWords.AddRange(new string[]
			{
			});
        }


        #region IKeyWordTokenFactory メンバ

        public virtual bool IsKeyWord(string str)
        {
            // OptionKeyWords must be non-null, since it is consulted whenever the first two lists
            // miss.
            return (
                XmlKeyWords.Contains(str) ||
                TypeKeyWords.Contains(str) ||
                OptionKeyWords.Contains(str));
        }

        public virtual TextToken CreateToken(string word)
        {
            TextToken result = null;
            // Checks run in this order, so a word present in several lists gets the first match's
            // token type, e.g. a word in both TypeKeyWords and OptionKeyWords becomes a
            // TypeKeyWordToken.
            if (XmlKeyWords.Contains(word))
                result = new KeyWordToken(word);
            else if (TypeKeyWords.Contains(word))
                result = new TypeKeyWordToken(word);
            else if (OptionKeyWords.Contains(word))
                result = new KeyWordToken(word);

            if (result == null)
                result = new NormalTextToken(word);


            return result;
        }

        #endregion
    }
}

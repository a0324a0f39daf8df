/*
 * Turns the token list from TextInterpreter into one string by joining each token's rendering in
 * order. With no TokenProcessor the rendering is the token's own ToString. With a processor, each
 * token goes through TextTokenProcessor.GetResult, so the processor's rules decide prefixes,
 * suffixes or escaping.
 */
using System.Collections.Generic;

using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;
using System.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
    /// <summary>
    /// 結果をstringで得るテキスト土台
    /// </summary>
    public class StringOutTextInterpreter : TextInterpreter<string>
    {
        #region フィールドとプロパティ
        #region name

        public override string Name
        {
            get { return m_name; }
        }
        private string m_name = string.Empty;

        #endregion
        #region tokenProcessor

        public TextTokenProcessor TokenProcessor
        {
            get { return m_tokenProcessor; }
            set { m_tokenProcessor = value; }
        }
        private TextTokenProcessor m_tokenProcessor = null;

        #endregion
        #endregion
        #region コンストラクタ

        /// <summary>
        /// The name is fixed here, because Name has no setter.
        /// </summary>
        public StringOutTextInterpreter(string name)
        {
            m_name = name;
        }

        #endregion

        #region メソッド

        protected override string GetResultFromTokens(IList<TextToken> tokens)
        {
            StringBuilder builder = new StringBuilder();

            // The check is made once per call, so every token in a run takes the same path; a null
            // processor result appends nothing.
            if (TokenProcessor == null)
            {
                foreach (TextToken token in tokens)
                {
                    builder.Append(token.ToString());
                }
            }
            else
            {
                foreach (TextToken token in tokens)
                {
                    builder.Append(TokenProcessor.GetResult(token));
                }
            }
            return builder.ToString();
        }
        #endregion
    }
}

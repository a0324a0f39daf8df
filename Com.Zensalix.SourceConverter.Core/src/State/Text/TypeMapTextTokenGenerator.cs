/*
 * Turns a finished text state into its token. The constructor registers one builder per state
 * class, and CreateToken looks up the state's exact runtime type. A subclass of a mapped state
 * therefore gets nothing from its parent's entry and needs its own. Unmapped states go to the
 * keyword factory, and otherwise become plain text.
 */
using System;
using System.Collections.Generic;

using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// 文字列からトークンを作成する。
    /// </summary>
    public delegate TextToken CreateTextToken(string text);

    /// <summary>
    /// Makes a token by the exact type of the state; text of a state not in the map is a keyword
    /// when the keyword factory says so, else plain text.
    /// </summary>
    public class TypeMapTextTokenGenerator : ITextTokenGenerator
    {
        #region フィールドとプロパティ
        #region delegateMap

        /// <summary>
        /// ステートの型とトークン作成のマッピング
        /// </summary>
        protected IDictionary<Type, CreateTextToken> DelegateMap
        {
            get { return m_delegateMap; }
        }
        /// <summary>
        /// Keyed by exact Type, not by inheritance. Subclass constructors run after the entries
        /// below are made, so their writes add to or replace them.
        /// </summary>
        private readonly IDictionary<Type, CreateTextToken> m_delegateMap = new Dictionary<Type, CreateTextToken>();

        #endregion
        #region tokenFactory

        /// <summary>
        /// キーワードのトークンファクトリ
        /// </summary>
        public IKeyWordTokenFactory TokenFactory
        {
            get { return m_tokenFactory; }
            set { m_tokenFactory = value; }
        }
        /// <summary>
        /// Must be set before CreateToken reaches an unmapped state, or that call throws
        /// NullReferenceException.
        /// </summary>
        private IKeyWordTokenFactory m_tokenFactory;

        #endregion
        #endregion
        #region コンストラクタ

        public TypeMapTextTokenGenerator(IKeyWordTokenFactory tokenFactory)
        {
            m_tokenFactory = tokenFactory;

            DelegateMap[typeof(DigitState)] = delegate(string text) { return new DigitToken(text); };
            DelegateMap[typeof(OperatorState)] = delegate(string text) { return new OperatorToken(text); };
            DelegateMap[typeof(DoubleQuotationState)] = delegate(string text) { return new DoubleQuotationToken(text); };
            DelegateMap[typeof(SingleQuotationState)] = delegate(string text) { return new SingleQuotationToken(text); };
            DelegateMap[typeof(SingleLineCommentState)] = delegate(string text) { return new SingleLineCommentToken(text); };
            DelegateMap[typeof(MultiLineCommentState)] = delegate(string text) { return new MultiLineCommentToken(text); };
            DelegateMap[typeof(DocumentCommentState)] = delegate(string text) { return new DocumentCommentToken(text); };
            DelegateMap[typeof(PreprocessorState)] = delegate(string text) { return new PreprocessorToken(text); };
            DelegateMap[typeof(OtherState)] = delegate(string text) { return new OtherToken(text); };
            // The text is ignored; every line break gets the single shared NewLineToken.Instance.
            DelegateMap[typeof(NewLineState)] = delegate(string text) { return NewLineToken.Instance; };
        }

        #endregion
        #region ITextTokenGenerator メンバ

        public virtual TextToken CreateToken(IState<TextToken> state, string text)
        {
            CreateTextToken create;
            // For example, a DigitState holding "42" gives DigitToken("42") without the keyword
            // factory being consulted.
            if (DelegateMap.TryGetValue(state.GetType(), out create))
                return create(text);
            // Only words in the factory's lists reach its CreateToken, so a name such as "x" from
            // a word state becomes a NormalTextToken below.
            if (TokenFactory.IsKeyWord(text))
                return TokenFactory.CreateToken(text);
            return new NormalTextToken(text);
        }

        #endregion
    }
}

using System;
using System.Text;

using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// テキストを読み込むステートの基底クラス
    /// </summary>
    public abstract class TextState : IState<TextToken>
    {
        #region フィールドとプロパティ
        #region builder

        /// <summary>
        /// これまでに読み込んだ文字列
        /// </summary>
        protected StringBuilder Builder
        {
            get { return m_builder; }
        }
        private readonly StringBuilder m_builder;

        #endregion
        #region textTokenGenerator

        /// <summary>
        /// Turns this state's text into its token; a state that no factory has given one makes
        /// plain text tokens.
        /// </summary>
        public ITextTokenGenerator TextTokenGenerator
        {
            get { return m_textTokenGenerator; }
            set { m_textTokenGenerator = value; }
        }
        private ITextTokenGenerator m_textTokenGenerator = new TextTokenGeneratorImpl();

        #endregion
        #region stateFactory

        /// <summary>
        /// 次のステートを作成するファクトリ
        /// </summary>
        public ITextStateFactory StateFactory
        {
            get { return m_stateFactory; }
            set { m_stateFactory = value; }
        }
        private ITextStateFactory m_stateFactory;

        #endregion
        #region isProvideResultOnStateChanged

        /// <summary>
        /// When cleared, a state change gives no result and hands the text read so far to the
        /// factory, so that the next state can continue it.
        /// </summary>
        protected bool IsProvideResultOnStateChanged
        {
            get { return m_isProvideResultOnStateChanged; }
            set { m_isProvideResultOnStateChanged = value; }
        }
        private bool m_isProvideResultOnStateChanged = true;

        #endregion
        #region Result

        /// <summary>
        /// 読み込んだ文字列から作成したトークンを取得する。
        /// </summary>
        public TextToken Result
        {
            get { return TextTokenGenerator.CreateToken(this, Builder.ToString()); }
        }

        #endregion
        #endregion
        #region イベント

        public event EventHandler<StateChangedEventArgs<IState<TextToken>, TextToken>> StateChanged;

        public event EventHandler<ResultCompletedEventArgs<TextToken>> ResultCompleted;

        #endregion
        #region コンストラクタ

        /// <summary>
        /// 最初の文字列を指定してステートを作成する。
        /// </summary>
        protected TextState(string text)
        {
            m_builder = new StringBuilder(text);
        }

        #endregion
        #region メソッド

        /// <summary>
        /// 一文字読み込む。
        /// </summary>
        public void Read(char c)
        {
            Read(c.ToString());
        }

        /// <summary>
        /// 文字列を読み込み、ステートを保持しなければ他のステートに変更する。
        /// </summary>
        public virtual void Read(string str)
        {
            if (IsKeepState(str))
                Builder.Append(str);
            else
                ChangeOtherState(str);
        }

        /// <summary>
        /// 指定した文字列でステートを保持するかどうか
        /// </summary>
        protected abstract bool IsKeepState(string str);

        protected void ChangeOtherState(string str)
        {
            ChangeOtherState(str, IsProvideResultOnStateChanged);
        }

        /// <summary>
        /// Reports this state's result when letResult is set; otherwise the text read so far goes
        /// to the factory with str, so that openers such as "//" build their own state.
        /// </summary>
        protected virtual void ChangeOtherState(string str, bool letResult)
        {
            if (letResult)
                OnResultComplented(Result);

            OnStateChanged(StateFactory.CreateState(str[0], letResult ? null : Builder.ToString(), this));
        }

        protected void ChangeOtherState(TextState nextState, bool letResult)
        {
            if (letResult)
                OnResultComplented(Result);

            OnStateChanged(nextState);
        }

        protected void OnStateChanged(TextState nextState)
        {
            if (StateChanged != null)
                StateChanged(this, new StateChangedEventArgs<IState<TextToken>, TextToken>(nextState));
        }

        protected void OnResultComplented(TextToken result)
        {
            if (ResultCompleted != null)
                ResultCompleted(this, new ResultCompletedEventArgs<TextToken>(result));
        }

        #endregion
    }
}

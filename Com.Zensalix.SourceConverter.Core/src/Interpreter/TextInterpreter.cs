/*
 * Runs a character-by-character state machine over source text and collects the tokens it emits.
 * Interpret(string) asks StateFactory for a first state and then feeds each later character to the
 * current state. A state reports a finished token through ResultCompleted, which lands in Tokens.
 * It hands over to a successor through StateChanged, which replaces CurrentState, and the
 * CurrentState setter moves the event subscriptions and the factory from the old state to the new
 * one. After the last character, the pending state's Result is added and subclasses turn the list
 * into T through GetResultFromTokens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Interpreter
{
    public abstract class TextInterpreter<T> : IInterpreter<T>
    {
        #region フィールドとプロパティ
        #region encoding

        public virtual System.Text.Encoding Encoding
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }
        private System.Text.Encoding m_encoding = System.Text.Encoding.Default;

        #endregion

        #region currentState

        private TextState m_currentState;
        protected virtual TextState CurrentState
        {
            get { return m_currentState; }
            set
            {
                // Unhooking the outgoing state means events it raises later no longer reach this
                // interpreter, and its StateFactory link is cleared.
                if (m_currentState != null)
                {
                    m_currentState.StateChanged -= new EventHandler<StateChangedEventArgs<IState<TextToken>, TextToken>>(OnStateChanged);
                    m_currentState.ResultCompleted -= new EventHandler<ResultCompletedEventArgs<TextToken>>(OnStateResultCompleted);
                    m_currentState.StateFactory = null;
                }

                m_currentState = value;

                if (m_currentState != null)
                {
                    m_currentState.StateChanged += new EventHandler<StateChangedEventArgs<IState<TextToken>, TextToken>>(OnStateChanged);
                    m_currentState.ResultCompleted +=new EventHandler<ResultCompletedEventArgs<TextToken>>(OnStateResultCompleted);
                    m_currentState.StateFactory = StateFactory;
                }
            }
        }

        #endregion
        #region tokens

        protected virtual IList<TextToken> Tokens
        {
            get { return m_tokens; }
            set { m_tokens = value; }
        }
        /// <summary>
        /// Shared across calls: Interpret clears it at the start and passes this same list to
        /// GetResultFromTokens.
        /// </summary>
        private IList<TextToken> m_tokens = new List<TextToken>(1000);

        #endregion
        #region stateFactory

        public virtual ITextStateFactory StateFactory
        {
            get { return m_stateFactory; }
            set { m_stateFactory = value; }
        }
        private ITextStateFactory m_stateFactory;

        #endregion
        #region tabToSpace

        public virtual int TabToSpace
        {
            get { return m_tabToSpace; }
            set { m_tabToSpace = value; }
        }
        /// <summary>
        /// A negative value leaves tabs untouched; zero removes them.
        /// </summary>
        private int m_tabToSpace = 4;

        #endregion
        #endregion
        #region コンストラクタ
        protected TextInterpreter()
        {
        }
        #endregion

        #region メソッド

        public virtual T Interpret(Stream s)
        {
            StringBuilder builder = new StringBuilder();
            // ReadLine splits on carriage return, line feed or both, and lines are rejoined with
            // Environment.NewLine. Endings therefore come out uniform, and a final newline is
            // added even when the stream lacked one.
            using (StreamReader reader = new StreamReader(s, Encoding))
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    builder.Append(line);
                    builder.Append(Environment.NewLine);
                }
            }
            return Interpret(builder.ToString());
        }

        public virtual T Interpret(string data)
        {
            if (StateFactory == null)
                throw new InvalidOperationException("StateFactory is null.");

            int tabToSpace = TabToSpace;
            if (tabToSpace >= 0)
                data = ConvertTabToSpace(data, tabToSpace);

            // Resetting to null detaches any state left from an earlier call before the token list
            // is cleared.
            CurrentState = null;
            Tokens.Clear();

            foreach (char c in data)
            {
                // The first character is handed to the factory to seed a state and is not passed
                // to Read; from then on, successors arrive through OnStateChanged.
                if (CurrentState == null)
                {
                    CurrentState = StateFactory.CreateState(c, null, null);
                }
                else
                    CurrentState.Read(c);
            }
            // No character ever ends the last state, so its Result is collected here. For empty
            // data no state exists and the list stays empty.
            if (CurrentState != null)
                Tokens.Add(CurrentState.Result);

            return GetResultFromTokens(Tokens);
        }

        protected abstract T GetResultFromTokens(IList<TextToken> tokens);

        /// <summary>
        /// Every tab becomes exactly spaceCount spaces whatever its column, e.g. "a", tab, "b" with
        /// 4 gives "a    b".
        /// </summary>
        public static string ConvertTabToSpace(string data, int spaceCount)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < spaceCount; i++)
                builder.Append(" ");

            return data.Replace("\t", builder.ToString());
        }

        #region イベントリスナ

        /// <summary>
        /// ステートに変更があったときに、呼び出される。
        /// </summary>
        protected virtual void OnStateChanged(object sender, StateChangedEventArgs<IState<TextToken>, TextToken> e)
        {
            // The cast requires successors to be TextState; assigning through the property rewires
            // the events to the new state.
            CurrentState = (TextState)e.NextState;
        }

        /// <summary>
        /// ステートの結果を最終的な結果リストに追加する。
        /// </summary>
        protected virtual void OnStateResultCompleted(object sender, ResultCompletedEventArgs<TextToken> e)
        {
            TextToken result = e.Result;
            if (result != null)
                Tokens.Add(result);
        }



        #endregion

        #endregion

        #region プロパティ

        public abstract string Name { get; }

        #endregion
    }
}

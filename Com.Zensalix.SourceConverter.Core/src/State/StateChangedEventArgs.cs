/*
 * Names the state that takes over when a state raises StateChanged. TextInterpreter reads
 * NextState, casts it to TextState and makes it current. NextState stays writable after
 * construction.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    /// <summary>
    /// StateChangedイベントの引数クラス
    /// </summary>
    public class StateChangedEventArgs<T, T2> : EventArgs where T : IState<T2>
    {
        #region NextState
        private T m_nextState;

        /// <summary>
        /// 変更後のステート
        /// </summary>
        public T NextState
        {
            set { m_nextState = value; }
            get { return m_nextState; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ステート変更イベントを作成する。
        /// </summary>
        public StateChangedEventArgs(T next)
        {
            m_nextState = next;
        }

        #endregion
    }
}

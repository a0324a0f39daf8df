/*
 * Carries a state's finished result to ResultCompleted handlers; TextInterpreter adds the Result
 * to its token list unless it is null.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    public class ResultCompletedEventArgs<T> : EventArgs
    {
        #region フィールドとプロパティ

        /// <summary>
        /// 結果
        /// </summary>
        public readonly T Result;

        #endregion
        #region コンストラクタ

        /// <summary>
        /// ステートの結果が決定されたことを通達するイベント引数を作成する。
        /// </summary>
        public ResultCompletedEventArgs(T result)
        {
            Result = result;
        }
        #endregion
    }
}

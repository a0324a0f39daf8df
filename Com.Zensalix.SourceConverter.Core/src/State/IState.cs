using System;

namespace Com.Zensalix.SourceConverter.Core.State
{
    /// <summary>
	/// 処理を遷移するステートを現す
	/// </summary>
	public interface IState<T>
	{
		#region Result

		/// <summary>
		/// 最終的な結果を取得する。
		/// </summary>
		T Result
		{
			get;
		}

		#endregion

        /// <summary>
		/// ステートが変化した場合に発生される。
		/// </summary>
		event EventHandler<StateChangedEventArgs<IState<T>, T>> StateChanged;

		/// <summary>
		/// 結果が決定された場合に発生される。
		/// </summary>
        event EventHandler<ResultCompletedEventArgs<T>> ResultCompleted;
	}
}

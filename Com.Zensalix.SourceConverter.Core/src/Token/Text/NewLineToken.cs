/*
 * Singleton whose text is Environment.NewLine, so it renders the platform line break.
 */
using System;

namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class NewLineToken : NormalTextToken
    {
        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        public static readonly NewLineToken Instance = new NewLineToken();

        private NewLineToken() : base(Environment.NewLine)
        {
        }
    }
}

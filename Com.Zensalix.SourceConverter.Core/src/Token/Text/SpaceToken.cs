/*
 * Singleton holding one space; its private constructor prevents other instances.
 */
namespace Com.Zensalix.SourceConverter.Core.Token.Text
{
    public class SpaceToken : NormalTextToken
    {
        /// <summary>
        /// SpaceTokenのシングルトンインスタンス
        /// </summary>
        public static readonly SpaceToken Instance = new SpaceToken();

        private SpaceToken() : base(" ")
        {
        }
    }
}

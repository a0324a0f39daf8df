/*
 * Expands each tab into SpaceCount spaces and hands any other character to another state.
 */
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// Tabに関するトークンジェネレータ
    /// </summary>
    public class TabState : NormalTextState
    {
        #region フィールドとプロパティ
        #region _spaceCount
        public int SpaceCount
        {
            get { return m_spaceCount; }
            set { m_spaceCount = value; }
        }
        private int m_spaceCount = 4;

        #endregion
        #endregion

        #region コンストラクタ

        public TabState(string str) : this( 4, str)
        { }

        public TabState( int count, string str) : base(string.Empty)
        {
            SpaceCount = count;
            // The starting text goes through Read, not the base constructor, and only after
            // SpaceCount is set, so an initial tab already expands to the chosen width.
            Read(str);
        }

        #endregion

        #region メソッド

        public override void Read(string str)
        {
            switch( str)
            {
                case "\t":
                    // For example, with SpaceCount 2, two tabs accumulate four spaces.
                    for(int i = 0; i < SpaceCount;i++)
                        Builder.Append(" ");
                    break;
                default:
                    ChangeOtherState(str);
                    break;
            }
        }
        #endregion
    }
}

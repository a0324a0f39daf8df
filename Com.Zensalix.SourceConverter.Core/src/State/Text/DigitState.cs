/*
 * Reads a numeric literal. IsStateTrigger lets only 0 to 9 start one, and the state keeps digits,
 * dots and the suffix letters d, l and f, plus the x of a leading 0x.
 */
using System;

using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.State.Text
{
    /// <summary>
    /// 数字に関するステート
    /// </summary>
    public class DigitState : NormalTextState
    {
        #region フィールドとプロパティ

        /// <summary>
        /// 数字で使用する文字
        /// </summary>
        public readonly static char[] DigitalChars = new char[]
        {
            '0',
            '1',
            '2',
            '3',
            '4',
            '5',
            '6',
            '7',
            '8',
            '9',
            '.',
            'd',
            'l',
			'f'
        };

        #region lastString
        protected string LastString
        {
            get { return m_lastString; }
            set { m_lastString = value; }
        }
        private string m_lastString = string.Empty;

        #endregion

        #endregion
        #region コンストラクタ

        public DigitState(string text) : base(text)
        {
        }

        #endregion

        #region メソッド

        public override void Read(string str)
        {
            base.Read(str);
            // Set after base.Read, so any keep check made during that call still sees the previous
            // character.
            LastString = str;
        }

        protected override bool IsKeepState(string str)
        {
            string tmp = Builder.ToString() + str;
            // Only the exact text 0x is let through here; later hex letters outside the table end
            // the literal.
            if (tmp == "0x")
                return true;

            foreach (char c in str)
            {
                int index = Array.IndexOf(DigitalChars, c);
                if (index < 0)
                    return false;
                else if (index > 10)
                {
                    if (LastString.Length > 0 &&
                        Array.IndexOf(DigitalChars, LastString[0]) > 10)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ステートの切り替えがあるかどうか
        /// </summary>
        public static bool IsStateTrigger(char c)
        {
            int index = Array.IndexOf(DigitalChars, c);
            return (index >= 0 && index < 10);
        }
        #endregion
    }
}

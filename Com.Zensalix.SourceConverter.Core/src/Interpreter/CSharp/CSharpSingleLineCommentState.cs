/*
 * Reads a "//" comment, but if a third '/' follows at once, it ends without a token so the factory
 * can start a "///" state instead.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// "//" comment that gives way to a "///" documentation comment.
	/// </summary>
	public class CSharpSingleLineCommentState : SingleLineCommentState
	{
		public CSharpSingleLineCommentState(string text) : base(text)
		{
		}

		public override void Read(string str)
		{
			// True only on the third character, when "//" plus "/" makes "///".
			if (this.Builder + str == "///")
			{
				IsProvideResultOnStateChanged = false;
				ChangeOtherState(str);
			}
			else
			{
				base.Read(str);
			}
		}
	}
}

using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
    /// <summary>
    /// "@Override" のようなアノテーションに関するステート
    /// </summary>
    public class AnnotationState : WordState
    {
        /// <summary>
        /// Text is the '@'; the name after it is read as a word.
        /// </summary>
        public AnnotationState(string text) : base(text)
        {
        }
    }
}

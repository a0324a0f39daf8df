/*
 * Keeps the Java state selection and only swaps in the JavaScript token generator.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
    public class JavaScriptStateFactory : JavaStateFactory
    {
        public JavaScriptStateFactory()
        {
            // Replaces the Java generator that the base field initializer set.
            this.TokenGenerator = new JavaScriptTextTokenGenerator();
        }        
    }
}

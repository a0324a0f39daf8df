/*
 * Keeps Java's state-to-token map but replaces the keyword factory with the JavaScript one after
 * the base constructor runs.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
    public class JavaScriptTextTokenGenerator : JavaTextTokenGenerator
    {
        public JavaScriptTextTokenGenerator()
        {
            this.TokenFactory =new JavaScriptKeyWordTokenFactory();
        }
    }
}

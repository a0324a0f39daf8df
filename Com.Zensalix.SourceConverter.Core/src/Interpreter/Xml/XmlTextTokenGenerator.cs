/*
 * Turns XML reader states into tokens by giving each state type a delegate that wraps the finished
 * state's text in a token class, on top of a base generator that is handed an XML keyword factory.
 * The delegates are static and keep no state, so every instance shares them. The constructor only
 * fills the base class's map.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Xml
{
    public class XmlTextTokenGenerator : TypeMapTextTokenGenerator
    {
        /// <summary>
        /// Normal text and CDATA have separate delegates, though both build a NormalTextToken, so
        /// either one can be changed without touching the other.
        /// </summary>
        private static CreateTextToken CreateNormalTextToken = new CreateTextToken(delegate(string text) { return new NormalTextToken(text); });
        private static CreateTextToken CreateMetaDataToken = new CreateTextToken(delegate(string text) { return new MetaDataToken(text); });
        /// <summary>
        /// Tag names become the same token kind that the Java keyword factory gives to primitive
        /// type words.
        /// </summary>
        private static CreateTextToken CreateTagNameToken = new CreateTextToken(delegate(string text) { return new TypeKeyWordToken(text); });
        /// <summary>
        /// CDATA sections are shown as normal text.
        /// </summary>
        private static CreateTextToken CreateCdataToken = new CreateTextToken(delegate(string text) { return new NormalTextToken(text); });
        private static CreateTextToken CreateAttributeNameToken = new CreateTextToken(delegate(string text) { return new AttributeNameToken(text); });
        private static CreateTextToken CreateXmlMultiLineCommentToken = new CreateTextToken(delegate(string text) { return new MultiLineCommentToken(text); });
        /// <summary>
        /// Single- and double-quoted values map to different token classes, so the two quote styles
        /// stay apart in the output.
        /// </summary>
        private static CreateTextToken CreateXmlSingleQuotationToken = new CreateTextToken(delegate(string text) { return new SingleQuotationToken (text); });
        private static CreateTextToken CreateXmlDoubleQuotationToken = new CreateTextToken(delegate(string text) { return new DoubleQuotationToken (text); });

        public XmlTextTokenGenerator()
            : base(new XmlKeyWordTokenFactory())
        {
            // Plain tag punctuation is shown as normal text; tag names use the type keyword token.
            DelegateMap[typeof(TagState)] = CreateNormalTextToken;
            // Meta tags become a MetaDataToken, the same token that Java annotations produce.
            DelegateMap[typeof(MetaTagState)] = CreateMetaDataToken;
            DelegateMap[typeof(TagNameState)] = CreateTagNameToken;
            DelegateMap[typeof(CdataState)] = CreateCdataToken;
            DelegateMap[typeof(AttributeNameState)] = CreateAttributeNameToken;
            // Each state type needs its own entry, including subclasses, because the lookup is by
            // exact type.
            DelegateMap[typeof(XmlMultiLineCommentState)] = CreateXmlMultiLineCommentToken;
            DelegateMap[typeof(XmlSingleQuotationState)] = CreateXmlSingleQuotationToken;
            DelegateMap[typeof(XmlDoubleQuotationState)] = CreateXmlDoubleQuotationToken;
       }

    }
}

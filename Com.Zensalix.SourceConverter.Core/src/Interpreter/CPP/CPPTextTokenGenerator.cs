/*
 * Java's text token generator with the C/C++ keyword factory swapped in.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
	public class CPPTextTokenGenerator : JavaTextTokenGenerator
	{
		public CPPTextTokenGenerator()
		{
			TokenFactory = new CPPKeyWordTokenFactory();
		}
	}
}

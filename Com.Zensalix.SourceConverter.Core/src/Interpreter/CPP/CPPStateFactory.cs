using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
	/// <summary>
	/// Same states as Java, plus '#' directives; the keyword set differs through the generator.
	/// </summary>
	public class CPPStateFactory : JavaStateFactory
	{
		public CPPStateFactory()
		{
			TokenGenerator = new CPPTextTokenGenerator();
		}

		protected override TextState CreateState(char c)
		{
			// A directive such as #include runs to the end of the line.
			if (c == '#') return new PreprocessorState(c.ToString());
			return base.CreateState(c);
		}
	}
}

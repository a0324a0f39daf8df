using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
	public class CPPTextTokenGenerator : TypeMapTextTokenGenerator
	{
		/// <summary>
		/// C/C++ uses only the shared states, which the base map covers.
		/// </summary>
		public CPPTextTokenGenerator() : base( new CPPKeyWordTokenFactory() )
		{
		}
	}
}

/*
 * Supplies the currently selected interpreter, optionally picked by an extension string.
 */
using Com.Zensalix.SourceConverter.Core.Interpreter;

namespace Com.Zensalix.SourceConverter.App.Controls
{
	public interface IInterpreterProvider
	{
		IInterpreter<T>	GetSelectedInterpreter<T>();
		IInterpreter<T>GetSelectedInterpreter<T>(string ext);
	}
}

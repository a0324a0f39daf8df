/*
 * Hands out interpreters looked up either by a name string or by a Type.
 */
using System;

using	Com.Zensalix.SourceConverter.Core.Interpreter;

namespace Com.Zensalix.SourceConverter.App
{
	public interface IInterpreterFactory
	{
		IInterpreter<T>	GetInterpreter<T>(string name);
		IInterpreter<T>	GetInterpreter<T>(Type	t);
	}


}

/*
 * Resolves interpreters from the static S2 container, which startup assigns, either by component
 * name or by type, and casts the result to IInterpreter<T>. Container must be set before the first
 * lookup.
 */
using System;
using Com.Zensalix.SourceConverter.Core.Interpreter;

namespace Com.Zensalix.SourceConverter.App
{
	public class InterpreterFactory : IInterpreterFactory
	{
		private static Seasar.Framework.Container.IS2Container m_container;

		public static Seasar.Framework.Container.IS2Container Container
		{
			get { return m_container; }
			set { m_container = value; }
		}

		#region IInterpreterFactory メンバ

		public IInterpreter<T> GetInterpreter<T>(string name)
		{
			return (IInterpreter<T>)Container.GetComponent(name);
		}

		public IInterpreter<T> GetInterpreter<T>(Type t)
		{
			return (IInterpreter<T>)Container.GetComponent(t);
		}

		#endregion
	}
}

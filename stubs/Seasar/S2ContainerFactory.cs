// Stand-in for Seasar.NET's container factories and container: reads the .dicon elements the
// program's files use (component with name and class, arg, property, initMethod).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Seasar.Framework.Container.Factory
{
	public static class S2ContainerFactory
	{
		public static IS2Container Create(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			return new S2Container(doc.DocumentElement);
		}
	}

	public static class SingletonS2ContainerFactory
	{
		private static IS2Container m_container;

		public static IS2Container Container
		{
			get { return m_container; }
		}

		/// <summary>
		/// Reads app.dicon in the program's folder.
		/// </summary>
		public static void Init()
		{
			m_container = S2ContainerFactory.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app.dicon"));
		}
	}

	internal class S2Container : IS2Container
	{
		private readonly List<ComponentDef> m_components = new List<ComponentDef>();
		private readonly List<S2Container> m_children = new List<S2Container>();

		public S2Container(XmlElement root)
		{
			// Only component elements are read; Seasar's factory also processes include elements
			// in a .dicon file, which this stub ignores.
			foreach (XmlElement e in root.SelectNodes("component"))
				m_components.Add(new ComponentDef(this, e));
		}

		public object GetComponent(object componentKey)
		{
			object component = FindComponent(componentKey);
			if (component == null)
				throw new ArgumentException("Component not found: " + componentKey);
			return component;
		}

		private object FindComponent(object componentKey)
		{
			foreach (ComponentDef def in m_components)
			{
				if (def.Matches(componentKey))
					return def.GetInstance();
			}
			foreach (S2Container child in m_children)
			{
				object component = child.FindComponent(componentKey);
				if (component != null)
					return component;
			}
			return null;
		}

		public void Include(IS2Container child)
		{
			m_children.Add((S2Container)child);
		}

		public void Destroy()
		{
			foreach (S2Container child in m_children)
				child.Destroy();
			foreach (ComponentDef def in m_components)
				def.Destroy();
		}

		/// <summary>
		/// A quoted string, true/false, a number, or else the name of another component.
		/// </summary>
		private object Evaluate(string expression)
		{
			string text = expression.Trim();
			int number;
			double real;
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
				return text.Substring(1, text.Length - 2);
			if (text == "true" || text == "false")
				return text == "true";
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
				return real;
			// Seasar evaluates arg and property bodies as full expressions; this stub knows only
			// quoted strings, true and false, numbers and component names.
			return GetComponent(text);
		}

		private static object ConvertTo(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Looks the class up among the loaded assemblies, since the program loads the plug-in and
		/// application assemblies before the container starts.
		/// </summary>
		private static Type FindType(string className)
		{
			Type type = Type.GetType(className);
			if (type != null)
				return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(className);
				if (type != null)
					return type;
			}
			throw new TypeLoadException("Class not found: " + className);
		}

		private sealed class ComponentDef
		{
			private readonly S2Container m_container;
			private readonly XmlElement m_element;
			private Type m_type;
			private object m_instance;

			public ComponentDef(S2Container container, XmlElement element)
			{
				m_container = container;
				m_element = element;
			}

			private Type ComponentType
			{
				get
				{
					if (m_type == null)
						m_type = FindType(m_element.GetAttribute("class"));
					return m_type;
				}
			}

			public bool Matches(object componentKey)
			{
				Type type = componentKey as Type;
				if (type != null)
					return type.IsAssignableFrom(ComponentType);
				return m_element.GetAttribute("name") == (string)componentKey;
			}

			/// <summary>
			/// Made once: constructor arguments, then properties, then init methods, each
			/// referenced component being made and initialised first.
			/// </summary>
			public object GetInstance()
			{
				// Every component is kept as one instance here; Seasar also honours the instance
				// attribute, such as prototype.
				if (m_instance != null)
					return m_instance;

				List<object> args = new List<object>();
				foreach (XmlElement arg in m_element.SelectNodes("arg"))
					args.Add(m_container.Evaluate(arg.InnerText));
				object instance = null;
				foreach (ConstructorInfo ctor in ComponentType.GetConstructors())
				{
					ParameterInfo[] parameters = ctor.GetParameters();
					if (parameters.Length != args.Count)
						continue;
					object[] values = new object[args.Count];
					for (int i = 0; i < values.Length; i++)
						values[i] = ConvertTo(args[i], parameters[i].ParameterType);
					instance = ctor.Invoke(values);
					break;
				}
				if (instance == null)
					throw new MissingMethodException(ComponentType.FullName, ".ctor");

				foreach (XmlElement property in m_element.SelectNodes("property"))
				{
					PropertyInfo info = ComponentType.GetProperty(property.GetAttribute("name"));
					info.SetValue(instance, ConvertTo(m_container.Evaluate(property.InnerText), info.PropertyType), null);
				}
				foreach (XmlElement method in m_element.SelectNodes("initMethod"))
					ComponentType.GetMethod(method.GetAttribute("name"), Type.EmptyTypes).Invoke(instance, null);

				m_instance = instance;
				return instance;
			}

			public void Destroy()
			{
				IDisposable disposable = m_instance as IDisposable;
				if (disposable != null)
					disposable.Dispose();
				m_instance = null;
			}
		}
	}
}

/*
 * Reuses the C/C++ lookup with C#'s reserved and type words by passing its own lists to the
 * protected base constructor.
 */
using System.Collections;

using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CSharp
{
	/// <summary>
	/// C#のキーワードを生成する
	/// </summary>
	public class CSharpKeyWordTokenFactory : CPPKeyWordTokenFactory
	{
		/// <summary>
		/// Contextual words such as get, set, value, var and yield are in this list, so an
		/// identifier named value is marked as a keyword too.
		/// </summary>
		public static readonly ArrayList CSharpKeyWords = new ArrayList( new string[]{ "abstract", "as", "base", "break", "case",
			"catch", "checked", "class", "const", "continue", "default", "delegate", "do", "else", "enum", "event", "explicit",
			"extern", "false", "finally", "fixed", "for", "foreach", "get", "goto", "if", "implicit", "in", "interface", "internal",
			"is", "lock", "namespace", "new", "null", "operator", "out", "override", "params", "partial", "private", "protected",
			"public", "readonly", "ref", "return", "sealed", "set", "sizeof", "stackalloc", "static", "struct", "switch", "this",
			"throw", "true", "try", "typeof", "unchecked", "unsafe", "using", "value", "var", "virtual", "volatile", "where",
			"while", "yield" } );
		/// <summary>
		/// `new` hides the base field: CPPKeyWordTokenFactory.TypeKeyWords still holds the C/C++
		/// list, and only the constructor below picks up this one.
		/// </summary>
		public static new readonly ArrayList TypeKeyWords = new ArrayList( new string[]{ "bool", "byte", "char", "decimal",
			"double", "float", "int", "long", "object", "sbyte", "short", "string", "uint", "ulong", "ushort", "void" } );

		public CSharpKeyWordTokenFactory() : base( CSharpKeyWords, TypeKeyWords )
		{
		}
	}
}

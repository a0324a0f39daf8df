/*
 * Sorts C/C++ words into reserved words, type words and plain text. The public constructor stores
 * the two static lists, and the protected one lets a subclass pass its own. IsKeyWord and
 * CreateToken look only at the stored lists, and the reserved list is checked first.
 */
using System.Collections;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.CPP
{
	/// <summary>
	/// C/C++のキーワードを生成する
	/// </summary>
	public class CPPKeyWordTokenFactory : IKeyWordTokenFactory
	{
		/// <summary>
		/// These lists are mutable, and the default constructor keeps these same objects rather
		/// than copies, so a change to either list reaches every instance made that way.
		/// </summary>
		public static readonly ArrayList CPPKeyWords = new ArrayList( new string[]{ "asm", "auto", "break", "case", "catch", "class",
			"const", "const_cast", "continue", "default", "delete", "do", "dynamic_cast", "else", "enum", "explicit", "extern", "false",
			"for", "friend", "goto", "if", "inline", "mutable", "namespace", "new", "nullptr", "operator", "private", "protected",
			"public", "register", "reinterpret_cast", "return", "sizeof", "static", "static_cast", "struct", "switch", "template",
			"this", "throw", "true", "try", "typedef", "typeid", "typename", "union", "using", "virtual", "volatile", "while" } );
		public static readonly ArrayList TypeKeyWords = new ArrayList( new string[]{ "bool", "char", "double", "float", "int", "long",
			"short", "signed", "unsigned", "void", "wchar_t" } );

		private readonly IList m_keyWords;
		private readonly IList m_typeKeyWords;

		public CPPKeyWordTokenFactory() : this( CPPKeyWords, TypeKeyWords )
		{
		}

		/// <summary>
		/// Lets another C-like language use the same lookup with its own word lists.
		/// </summary>
		protected CPPKeyWordTokenFactory( IList keyWords, IList typeKeyWords )
		{
			m_keyWords = keyWords;
			m_typeKeyWords = typeKeyWords;
		}

		public virtual bool IsKeyWord( string str )
		{
			// ArrayList.Contains compares strings exactly, so "Int" is not a keyword here, unlike
			// in the SQL factory.
			return m_keyWords.Contains( str ) || m_typeKeyWords.Contains( str );
		}

		public virtual TextToken CreateToken( string word )
		{
			// Only the type list gives a TypeKeyWordToken; words in no list become plain text.
			if ( m_keyWords.Contains( word ) ) return new KeyWordToken( word );
			// A word in both lists gives a KeyWordToken, because the reserved list is checked
			// first.
			if ( m_typeKeyWords.Contains( word ) ) return new TypeKeyWordToken( word );
			return new NormalTextToken( word );
		}
	}
}

/*
 * Sorts Java words into keyword, type-keyword and plain-text tokens. The static constructor fills
 * three static lists once, and every instance shares them, while OptionKeyWords adds words for one
 * instance. IsKeyWord and CreateToken check the same four lists, so a word is a keyword exactly
 * when CreateToken returns something other than a NormalTextToken.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.Java
{
	public class JavaKeyWordTokenFactory : IKeyWordTokenFactory
	{			
		/// <summary>
		/// These lists are public and mutable, so adding to them changes the result for every
		/// instance.
		/// </summary>
		public static readonly ArrayList CKeyWords = new ArrayList(0);
		public static readonly ArrayList JavaKeyWords = new ArrayList(0);
		public static readonly ArrayList TypeKeyWords = new ArrayList(0);

		public IList OptionKeyWords
		{
			get { return m_optionKeyWords; }
			set { m_optionKeyWords = value; }
		}

		/// <summary>
		/// IsKeyWord and CreateToken call Contains on this list, so it must hold a list and not
		/// null.
		/// </summary>
		private IList m_optionKeyWords = new ArrayList(0);

		static JavaKeyWordTokenFactory()
		{
			CKeyWords.AddRange( new string[]{	"break", "case", "catch", "class", "continue", "const", "default", "do", "else", "finally", "for", "goto", 
				"if", "new", "null", "private", "protected", "public", "return", "switch", "static", "strictfp", "this", "throw", "try", "while", "true", "false"} );
			JavaKeyWords.AddRange( new string[]{	"abstract", "enum", "extends", "final", "implements", "import", "instanceof", "interface", "label", 
				"native", "package", "super", "synchronized", "throws", "transient", "volatile"} );
			TypeKeyWords.AddRange( new string[]{	"boolean", "byte", "char", "double", "float", "int", "long", "short", "void"} );
			
		}

		public virtual bool IsKeyWord(string str)
		{
			// Matching is exact and case-sensitive, so "Class" is not a keyword.
			return CKeyWords.Contains( str ) || JavaKeyWords.Contains( str ) || TypeKeyWords.Contains( str ) || OptionKeyWords.Contains( str );
		}

		public virtual TextToken CreateToken(string word)
		{
			TextToken token = null;
			// The type list is checked before the option list, so "int" added to OptionKeyWords
			// still yields a TypeKeyWordToken.
			if ( CKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			else if ( JavaKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			else if ( TypeKeyWords.Contains( word ) ) token = new TypeKeyWordToken( word );
			else if ( OptionKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			if ( token == null ) token = new NormalTextToken(word);

			return token;
		}
	}
}

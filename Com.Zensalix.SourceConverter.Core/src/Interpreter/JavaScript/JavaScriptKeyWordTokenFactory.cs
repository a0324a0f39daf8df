/*
 * Sorts JavaScript words into keyword, type-keyword and plain-text tokens the same way the Java
 * factory does, but with its own static lists. The lists are separate fields, so editing them does
 * not touch the Java factory's lists. CreateToken checks the C-style, JavaScript, type and option
 * lists in that order, and a word found in none becomes a NormalTextToken.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Token.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript
{
	public class JavaScriptKeyWordTokenFactory : IKeyWordTokenFactory
	{			
		/// <summary>
		/// Shared by every instance and publicly mutable. Unlike the Java list, it has "typeof" and
		/// lacks "strictfp".
		/// </summary>
		public static readonly ArrayList CKeyWords = new ArrayList(0);
        public static readonly ArrayList JavaScriptKeyWords = new ArrayList(0);
		public static readonly ArrayList TypeKeyWords = new ArrayList(0);

		public IList OptionKeyWords
		{
			get { return m_optionKeyWords; }
			set { m_optionKeyWords = value; }
		}

		/// <summary>
		/// Must hold a list and not null, because IsKeyWord and CreateToken call Contains on it.
		/// </summary>
		private IList m_optionKeyWords = new ArrayList(0);

		static JavaScriptKeyWordTokenFactory()
		{
			CKeyWords.AddRange( new string[]{	"break", "case", "catch", "class", "continue", "const", "default", "do", "else", "finally", "for", "goto", 
				"if", "new", "null", "private", "protected", "public", "return", "switch", "static", "this", "throw", "try", "typeof", "true", "false", "while"} );
            JavaScriptKeyWords.AddRange(new string[] { "abstract", "comment", "debugger", "delete", "enum", "export", "extends", "function", "final", "implements", "import", "in", "instanceof", "interface", "label",
				"native", "prototype", "package", "super", "synchronized", "throws", "transient", "var", "volatile", "with" });
			// "boolean" and "char" are absent here, so they come out as NormalTextToken unless
			// they are added as option keywords.
			TypeKeyWords.AddRange( new string[]{	"byte", "double", "float", "int", "long", "short", "void"} );
			
		}

		public virtual bool IsKeyWord(string str)
		{
            return CKeyWords.Contains(str) || JavaScriptKeyWords.Contains(str) || TypeKeyWords.Contains(str) || OptionKeyWords.Contains(str);
		}

		public virtual TextToken CreateToken(string word)
		{
			TextToken token = null;
			if ( CKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			else if ( JavaScriptKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			else if ( TypeKeyWords.Contains( word ) ) token = new TypeKeyWordToken( word );
			else if ( OptionKeyWords.Contains( word ) ) token = new KeyWordToken( word );
			if ( token == null ) token = new NormalTextToken(word);

			return token;
		}
	}
}

// Stand-in for the maker's Com.Zensalix.Common.Util library: only the members the program calls.
using System;
using System.IO;

namespace Com.Zensalix.Common.Util
{
	public static class Utils
	{
		/// <summary>
		/// The running program's folder, without a trailing separator.
		/// </summary>
		public static string EntryAssemblyDirectory
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
		}
	}

	public static class StringUtils
	{
		/// <summary>
		/// Removes the indentation that all non-blank lines share; a tab counts as
		/// tabSpaceCount spaces.
		/// </summary>
		public static string RemoveHeadSpace(string text, int tabSpaceCount)
		{
			string[] lines = text.Replace("\t", new string(' ', tabSpaceCount)).Split('\n');
			int indent = int.MaxValue;
			foreach (string line in lines)
			{
				if (line.Trim().Length > 0)
					indent = Math.Min(indent, line.Length - line.TrimStart(' ').Length);
			}
			if (indent == int.MaxValue)
				return text;

			for (int i = 0; i < lines.Length; i++)
			{
				string rest = lines[i].TrimStart(' ');
				lines[i] = lines[i].Length - rest.Length >= indent ? lines[i].Substring(indent) : rest;
			}
			return string.Join("\n", lines);
		}
	}
}

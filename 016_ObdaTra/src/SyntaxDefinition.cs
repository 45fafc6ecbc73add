using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ObdaTra
{
	partial class ConfigReader
	{
		/// <summary>
		/// Keeps the lines of a config text; false when none holds an entry.
		/// </summary>
		internal bool ReadLines( ArrayList all )
		{
			lines = all;
			int index = 0;
			string entry;
			return ReadNextEntry( lines, ref index, out entry );
		}

		/// <summary>
		/// The value of the first entry with the given key, or null.
		/// </summary>
		internal string GetResourceString( string name )
		{
			int index = 0;
			string entry;
			while( lines != null && ReadNextEntry( lines, ref index, out entry ) )
			{
				if( GetKey( entry ) == name )
					return GetValue( entry );
			}
			return null;
		}

		/// <summary>
		/// The entries (key = value lines) in order.
		/// </summary>
		internal IEnumerable<string> Entries
		{
			get
			{
				int index = 0;
				string entry;
				while( lines != null && ReadNextEntry( lines, ref index, out entry ) )
					yield return entry;
			}
		}
	}

	/// <summary>
	/// One language's colouring rules, read from a config text of "key = value" lines:
	/// Style = name, fore, back, font style; Keyword = group, words...; Tag = group, begin, end,
	/// escape, multi-line; LineComment = text; ListChar = char; IgnoreCase = true or false.
	/// </summary>
	class SyntaxDefinition
	{
		internal List<StyleDefinition> Styles = new List<StyleDefinition>();
		internal Dictionary<string, string> Keywords = new Dictionary<string, string>( StringComparer.Ordinal );
		internal List<SpanRule> Tags = new List<SpanRule>();
		internal string LineComment = null;
		internal char ListChar = '.';
		internal bool IgnoreCase = false;

		internal static SyntaxDefinition Parse( string text )
		{
			SyntaxDefinition definition = new SyntaxDefinition();
			ConfigReader reader = new ConfigReader();
			reader.ReadLine( text );
			foreach( string entry in reader.Entries )
			{
				string key = ConfigReader.GetKey( entry ), value = ConfigReader.GetValue( entry );
				string[] fields = value.Split( ',' );
				for( int i = 0; i < fields.Length; i++ )
					fields[i] = fields[i].Trim();
				switch( key.ToLowerInvariant() )
				{
					case "style":
						StyleDefinition style = new StyleDefinition();
						style.Name = fields[0];
						style.Foreground = fields.Length > 1 ? fields[1] : "";
						style.Background = fields.Length > 2 ? fields[2] : "";
						style.FontStyle = fields.Length > 3 ? fields[3] : "";
						definition.Styles.Add( style );
						break;
					case "keyword":
						int comma = value.IndexOf( ',' );
						if( comma > 0 )
							foreach( string word in value.Substring( comma + 1 ).Split( new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries ) )
								definition.AddKeyword( word, value.Substring( 0, comma ).Trim() );
						break;
					case "tag":
						if( fields.Length > 1 && fields[1].Length > 0 )
							definition.AddTag( fields[1], fields.Length > 2 ? fields[2] : "", fields.Length > 3 ? fields[3] : "",
								fields.Length > 4 && string.Equals( fields[4], "true", StringComparison.OrdinalIgnoreCase ), fields[0] );
						break;
					case "linecomment":
						definition.LineComment = value;
						break;
					case "listchar":
						if( value.Length > 0 )
							definition.ListChar = value[0];
						break;
					case "ignorecase":
						definition.IgnoreCase = string.Equals( value, "true", StringComparison.OrdinalIgnoreCase );
						break;
				}
			}
			if( definition.IgnoreCase )
			{
				Dictionary<string, string> keywords = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
				foreach( KeyValuePair<string, string> pair in definition.Keywords )
					keywords[pair.Key] = pair.Value;
				definition.Keywords = keywords;
			}
			return definition;
		}

		internal void AddKeyword( string word, string group )
		{
			Keywords[word] = group;
		}

		internal void AddTag( string begin, string end, string escape, bool multiLine, string group )
		{
			RemoveTag( begin, end );
			SpanRule tag = new SpanRule();
			tag.Definition = this;
			tag.StartText = begin;
			tag.EndText = end ?? "";
			tag.Terminator = escape ?? "";
			tag.IsMultiline = multiLine;
			tag.Category = group;
			// Longer begins are tried first, so "/*" wins over "/".
			int i = 0;
			while( i < Tags.Count && Tags[i].StartText.Length >= begin.Length )
				i++;
			Tags.Insert( i, tag );
		}

		internal bool RemoveTag( string begin, string end )
		{
			return Tags.RemoveAll( t => t.StartText == begin && t.EndText == ( end ?? "" ) ) > 0;
		}

		/// <summary>
		/// The group names: the styles first, then any other group a keyword or tag names.
		/// </summary>
		internal ArrayList GetGroupNames()
		{
			ArrayList names = new ArrayList();
			foreach( StyleDefinition style in Styles )
				if( !names.Contains( style.Name ) ) names.Add( style.Name );
			foreach( string group in Keywords.Values )
				if( !names.Contains( group ) ) names.Add( group );
			foreach( SpanRule tag in Tags )
				if( !names.Contains( tag.Category ) ) names.Add( tag.Category );
			return names;
		}

		private static bool IsWordChar( char c )
		{
			return char.IsLetterOrDigit( c ) || c == '_' || c == '#';
		}

		/// <summary>
		/// The group of each character of a line (null for plain text), starting inside the tag
		/// open at the line's start; gives the multi-line tag still open at its end, or null.
		/// </summary>
		internal SpanRule ColourLine( string line, SpanRule open, string[] groups )
		{
			int i = 0;
			while( i < line.Length )
			{
				if( open != null )
				{
					int j = i;
					int end = -1;
					while( j < line.Length )
					{
						if( open.Terminator.Length > 0 && string.CompareOrdinal( line, j, open.Terminator, 0, open.Terminator.Length ) == 0 )
						{
							j += open.Terminator.Length + 1;
							continue;
						}
						if( open.EndText.Length > 0 && string.CompareOrdinal( line, j, open.EndText, 0, open.EndText.Length ) == 0 )
						{
							end = j + open.EndText.Length;
							break;
						}
						j++;
					}
					int stop = end < 0 ? line.Length : end;
					for( int k = i; k < stop && k < line.Length; k++ )
						groups[k] = open.Category;
					i = stop;
					if( end >= 0 )
						open = null;
					continue;
				}
				SpanRule tag = Tags.Find( t => string.Compare( line, i, t.StartText, 0, t.StartText.Length, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal ) == 0 );
				if( tag != null )
				{
					for( int k = i; k < i + tag.StartText.Length; k++ )
						groups[k] = tag.Category;
					i += tag.StartText.Length;
					open = tag;
					continue;
				}
				if( IsWordChar( line[i] ) && ( i == 0 || !IsWordChar( line[i - 1] ) ) )
				{
					int j = i;
					while( j < line.Length && IsWordChar( line[j] ) )
						j++;
					string group;
					if( Keywords.TryGetValue( line.Substring( i, j - i ), out group ) )
						for( int k = i; k < j; k++ )
							groups[k] = group;
					i = j;
					continue;
				}
				i++;
			}
			// A tag with no end, or not multi-line, stops at the end of its line.
			return open != null && open.IsMultiline && open.EndText.Length > 0 ? open : null;
		}

		internal static Color ParseColor( string text )
		{
			if( text == null || text.Length == 0 )
				return Color.Empty;
			try
			{
				return ColorTranslator.FromHtml( text );
			}
			catch( Exception )
			{
				return Color.Empty;
			}
		}

		internal static FontStyle ParseFontStyle( string text )
		{
			FontStyle style = FontStyle.Regular;
			foreach( string part in ( text ?? "" ).Split( ' ', '|', '+' ) )
			{
				try
				{
					if( part.Length > 0 )
						style |= (FontStyle)Enum.Parse( typeof( FontStyle ), part, true );
				}
				catch( ArgumentException ) { }
			}
			return style;
		}
	}
}

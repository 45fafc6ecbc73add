using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ObdaTra
{
	/// <summary>
	/// ProgramEdit's colouring from a config: the built-in ones embedded in the library, or an
	/// .ini file.
	/// </summary>
	public partial class ProgramEdit
	{
		private string configFile = null;
		private SyntaxDefinition syntax = null;
		private DisplayStyleTable styleTable = null;
		private int[][] lineStyles = null;

		/// <summary>
		/// The text of a built-in config ("CSHARP.INI", any case), or null.
		/// </summary>
		public static string GetBuiltInConfig( string name )
		{
			Assembly assembly = typeof( ProgramEdit ).Assembly;
			foreach( string resource in assembly.GetManifestResourceNames() )
			{
				if( string.Equals( resource, "ObdaTra.Configs." + name, StringComparison.OrdinalIgnoreCase ) )
					using( StreamReader reader = new StreamReader( assembly.GetManifestResourceStream( resource ) ) )
						return reader.ReadToEnd();
			}
			return null;
		}

		/// <summary>
		/// The colouring config: null for none, "*NAME.INI" for a built-in one, a config's own text
		/// (as ConfigEditor hands it back: it holds a line break), else the path of an .ini file. A
		/// config that cannot be read leaves the text uncoloured.
		/// </summary>
		[System.ComponentModel.DefaultValue( null ), System.ComponentModel.Category( "Behavior" )]
		[System.ComponentModel.Editor( typeof( ConfigEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string ConfigFile
		{
			get { return configFile; }
			set
			{
				configFile = value;
				string text = null;
				if( value != null && value.IndexOf( '\n' ) >= 0 )
					text = value;
				else if( value != null && value.StartsWith( "*" ) )
					text = GetBuiltInConfig( value.Substring( 1 ) );
				else if( value != null && File.Exists( value ) )
					text = File.ReadAllText( value );
				syntax = text == null ? null : SyntaxDefinition.Parse( text );
				Recolour();
			}
		}

		/// <summary>
		/// The config's line-comment text, or null.
		/// </summary>
		internal string LineCommentText { get { return syntax == null ? null : syntax.LineComment; } }

		internal char IntelliListChar { get { return syntax == null ? '.' : syntax.ListChar; } }

		public ArrayList GetColorGroupNames()
		{
			return syntax == null ? new ArrayList() : syntax.GetGroupNames();
		}

		private SyntaxDefinition LiveSyntax
		{
			get { return syntax ?? ( syntax = new SyntaxDefinition() ); }
		}

		public void AddKeyword( string keyword, string group )
		{
			LiveSyntax.AddKeyword( keyword, group );
			Recolour();
		}

		public void RemoveKeyword( string keyword )
		{
			LiveSyntax.Keywords.Remove( keyword );
			Recolour();
		}

		/// <summary>
		/// Adds a tag from begin to end (an empty end runs to the end of the line); a tag is known
		/// by its begin and end together.
		/// </summary>
		public void AddTag( string begin, string end, string escape, bool multiLine, string group )
		{
			LiveSyntax.AddTag( begin, end, escape, multiLine, group );
			Recolour();
		}

		public void RemoveTag( string begin, string end )
		{
			LiveSyntax.RemoveTag( begin, end );
			Recolour();
		}

		private void Recolour()
		{
			lineStyles = null;
			Invalidate();
		}

		/// <summary>
		/// The style index of each character of each line, -1 for plain text, worked out again
		/// after each change.
		/// </summary>
		private int[] LineStyles( int line )
		{
			if( lineStyles == null )
			{
				lineStyles = new int[lines.Count][];
				styleTable = new DisplayStyleTable( ForeColor, BackColor );
				if( syntax != null )
					foreach( StyleDefinition style in syntax.Styles )
						styleTable.SetDisplayStyle( style.Name, SyntaxDefinition.ParseColor( style.Foreground ), SyntaxDefinition.ParseColor( style.Background ), SyntaxDefinition.ParseFontStyle( style.FontStyle ) );
				SpanRule open = null;
				for( int l = 0; l < lines.Count; l++ )
				{
					int[] styles = new int[lines[l].Length];
					if( syntax != null )
					{
						string[] groups = new string[styles.Length];
						open = syntax.ColourLine( lines[l], open, groups );
						for( int i = 0; i < styles.Length; i++ )
							styles[i] = groups[i] == null ? -1 : Math.Max( -1, styleTable.IndexOf( groups[i] ) );
					}
					else
					{
						for( int i = 0; i < styles.Length; i++ )
							styles[i] = -1;
					}
					lineStyles[l] = styles;
				}
			}
			return lineStyles[line - 1];
		}

		private void DocumentReplaced()
		{
			Recolour();
			ClearMarks();
		}

		private void LinesChanged( int line, int delta )
		{
			Recolour();
			MarksFollow( line, delta );
		}

		private Color CharColor( int line, int index )
		{
			int style = LineStyles( line )[index];
			return style < 0 ? ForeColor : styleTable.GetForeColor( style );
		}

		private Color CharBackColor( int line, int index )
		{
			int style = LineStyles( line )[index];
			return style < 0 || styleTable.BackColorIndexAt( style ) == styleTable.textBackColorIndex ? Color.Empty : styleTable.GetBackColor( style );
		}

		private FontStyle CharFontStyle( int line, int index )
		{
			int style = LineStyles( line )[index];
			return style < 0 ? FontStyle.Regular : styleTable.GetFontStyleAt( style );
		}
	}
}

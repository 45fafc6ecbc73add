using System;
using System.Collections.Generic;
using System.Drawing;

namespace ObdaTra
{
	/// <summary>
	/// ProgramEdit's indicator margin, bookmarks and custom line colours. Marks and colours
	/// belong to lines and follow them through edits.
	/// </summary>
	public partial class ProgramEdit
	{
		private const int IndicatorMarginWidth = 16;
		private IndicatorManager indicatorManager = NewIndicatorManager();
		private List<List<int>> lineMarks = new List<List<int>>();
		private List<string> lineBackStyles = new List<string>();
		private DisplayStyleTable lineStyleTable = new DisplayStyleTable( Color.Empty, Color.Empty );

		private static IndicatorManager NewIndicatorManager()
		{
			IndicatorManager manager = new IndicatorManager();
			manager.AddIndicator( new Bookmark() );
			return manager;
		}

		private int MarginWidth { get { return IndicatorMarginWidth + 2; } }

		/// <summary>
		/// Keeps one entry per line in the mark and colour lists.
		/// </summary>
		private void EnsureLineLists()
		{
			while( lineMarks.Count < lines.Count ) lineMarks.Add( null );
			while( lineBackStyles.Count < lines.Count ) lineBackStyles.Add( null );
			if( lineMarks.Count > lines.Count ) lineMarks.RemoveRange( lines.Count, lineMarks.Count - lines.Count );
			if( lineBackStyles.Count > lines.Count ) lineBackStyles.RemoveRange( lines.Count, lineBackStyles.Count - lines.Count );
		}

		private void ClearMarks()
		{
			lineMarks.Clear();
			lineBackStyles.Clear();
		}

		/// <summary>
		/// Lines were added (delta above 0) or removed after the given line: the marks and
		/// colours of the lines below move with them.
		/// </summary>
		private void MarksFollow( int line, int delta )
		{
			if( delta > 0 )
			{
				if( line <= lineMarks.Count ) lineMarks.InsertRange( line, new List<int>[delta] );
				if( line <= lineBackStyles.Count ) lineBackStyles.InsertRange( line, new string[delta] );
			}
			else if( delta < 0 )
			{
				if( line < lineMarks.Count ) lineMarks.RemoveRange( line, Math.Min( -delta, lineMarks.Count - line ) );
				if( line < lineBackStyles.Count ) lineBackStyles.RemoveRange( line, Math.Min( -delta, lineBackStyles.Count - line ) );
			}
		}

		/// <summary>
		/// Registers an indicator type; false when its name is taken.
		/// </summary>
		public bool AddIndicator( Indicator indicator )
		{
			return indicatorManager.AddIndicator( indicator );
		}

		public void AddIndicator( int line, string name )
		{
			int index = indicatorManager.GetIndicatorIndex( name );
			if( index < 0 || line < 1 || line > lines.Count )
				return;
			EnsureLineLists();
			if( lineMarks[line - 1] == null )
				lineMarks[line - 1] = new List<int>();
			if( !lineMarks[line - 1].Contains( index ) )
				lineMarks[line - 1].Add( index );
			Invalidate();
		}

		public void RemoveIndicator( int line, string name )
		{
			EnsureLineLists();
			if( line >= 1 && line <= lines.Count && lineMarks[line - 1] != null )
				lineMarks[line - 1].Remove( indicatorManager.GetIndicatorIndex( name ) );
			Invalidate();
		}

		internal bool HasIndicator( int line, string name )
		{
			EnsureLineLists();
			return lineMarks[line - 1] != null && lineMarks[line - 1].Contains( indicatorManager.GetIndicatorIndex( name ) );
		}

		public void ClearIndicators( string name )
		{
			for( int l = 1; l <= lines.Count; l++ )
				RemoveIndicator( l, name );
		}

		/// <summary>
		/// Moves the caret to the next line with the indicator, wrapping past the end.
		/// </summary>
		public void NextIndicator( string name )
		{
			for( int i = 1; i <= lines.Count; i++ )
			{
				int line = ( caret.L - 1 + i ) % lines.Count + 1;
				if( HasIndicator( line, name ) ) { GoToLine( line ); return; }
			}
		}

		/// <summary>
		/// Moves the caret to the previous line with the indicator, wrapping past the start.
		/// </summary>
		public void PreviousIndicator( string name )
		{
			for( int i = 1; i <= lines.Count; i++ )
			{
				int line = ( ( caret.L - 1 - i ) % lines.Count + lines.Count ) % lines.Count + 1;
				if( HasIndicator( line, name ) ) { GoToLine( line ); return; }
			}
		}

		public void ToggleBookmark()
		{
			if( HasIndicator( caret.L, "Bookmark" ) )
				RemoveIndicator( caret.L, "Bookmark" );
			else
				AddIndicator( caret.L, "Bookmark" );
		}

		public void NextBookmark() { NextIndicator( "Bookmark" ); }

		public void PreviousBookmark() { PreviousIndicator( "Bookmark" ); }

		public void ClearBookmarks() { ClearIndicators( "Bookmark" ); }

		public void SetCustomBackColor( int line, Color color )
		{
			SetCustomBackColor( line, line, color );
		}

		/// <summary>
		/// Paints the background of the lines from startLine to endLine, both included.
		/// </summary>
		public void SetCustomBackColor( int startLine, int endLine, Color color )
		{
			EnsureLineLists();
			DisplayStyle style = lineStyleTable.GetOrCreateStyle( Color.Empty, color );
			for( int l = Math.Max( 1, startLine ); l <= Math.Min( lines.Count, endLine ); l++ )
				lineBackStyles[l - 1] = style == null ? null : style.Key;
			Invalidate();
		}

		public void RemoveCustomBackColor( int line )
		{
			SetCustomBackColor( line, line, Color.Empty );
		}

		public void RemoveCustomBackColor( int startLine, int endLine )
		{
			SetCustomBackColor( startLine, endLine, Color.Empty );
		}

		internal Color GetCustomBackColor( int line )
		{
			EnsureLineLists();
			string key = lineBackStyles[line - 1];
			return key == null ? Color.Empty : lineStyleTable.GetBackColor( lineStyleTable.IndexOf( key ) );
		}

		private void PaintLineBackground( Graphics g, int line, Rectangle rect )
		{
			Color color = GetCustomBackColor( line );
			if( color != Color.Empty )
				using( Brush brush = new SolidBrush( color ) )
					g.FillRectangle( brush, rect );
		}

		/// <summary>
		/// The indicator margin: each line's marks in its cell, the lowest displaying order on top.
		/// </summary>
		private void PaintMargin( Graphics g )
		{
			Rectangle text = TextRectangle;
			Rectangle margin = new Rectangle( text.X - MarginWidth, text.Y, IndicatorMarginWidth, text.Height );
			g.FillRectangle( SystemBrushes.Control, margin );
			EnsureLineLists();
			int last = Math.Min( lines.Count, firstLine + VisibleLineCount );
			for( int l = firstLine; l <= last; l++ )
			{
				if( lineMarks[l - 1] == null || lineMarks[l - 1].Count == 0 )
					continue;
				List<Indicator> marks = lineMarks[l - 1].ConvertAll( i => indicatorManager.GetIndicator( i ) );
				marks.Sort( ( a, b ) => b.GetDisplayingOrder().CompareTo( a.GetDisplayingOrder() ) );
				Rectangle cell = new Rectangle( margin.X, text.Y + ( l - firstLine ) * LineHeight, IndicatorMarginWidth, LineHeight );
				foreach( Indicator mark in marks )
					mark.Draw( g, cell, SystemColors.ControlText, SystemColors.Control );
			}
		}
	}
}

using System;
using System.Collections;
using System.Drawing;

namespace ObdaTra
{
	/// <summary>
	/// The kinds of action that the undo history records.
	/// </summary>
	public enum ActionType
	{
		None, UserAction, Insert, Delete, MoveCaret, SelectText, Cut, Paste, Type, Tab, Enter, Backspace,
		Indent, Unindent, CommentLines, UncommentLines, DragDrop, ConvertTabsSpaces, Replace, ReplaceAll,
		ChangeCase, DeleteHorizontalWhiteSpace
	}

	/// <summary>
	/// A text that the Action family edits by line and column.
	/// </summary>
	public interface IEditable
	{
		void StartAction();
		void EndAction();
		void SetCaretLineChar( TextLocation lc );
		void UpdateCaretPos();
		TextLocation Insert( TextLocation lc, string text );
		bool Delete( TextLocation lcStart, TextLocation lcEnd );
		string GetString( TextLocation lcStart, TextLocation lcEnd );
		void Select( int stL, int stC, int edL, int edC, bool lineWise );
		void UnSelect();
	}

	partial class UndoManager
	{
		internal UndoManager()
		{
			mUndos = new Stack();
			mRedos = new Stack();
		}

		/// <summary>
		/// Undoes the last action and keeps it for Redo.
		/// </summary>
		internal bool Undo()
		{
			if( mUndos.Count == 0 )
				return false;
			Action act = (Action)mUndos.Pop();
			mRedos.Push( act );
			return act.Undo();
		}

		/// <summary>
		/// Redoes the last undone action and keeps it for Undo.
		/// </summary>
		internal bool Redo()
		{
			if( mRedos.Count == 0 )
				return false;
			Action act = (Action)mRedos.Pop();
			mUndos.Push( act );
			return act.Redo();
		}

		internal void Clear()
		{
			mUndos.Clear();
			mRedos.Clear();
		}
	}

	class SortKey
	{
		internal int Pos;
		internal int BeforeLength;
		internal int AfterLength;

		internal SortKey( int pos, int beforeLength, int afterLength )
		{
			Pos = pos;
			BeforeLength = beforeLength;
			AfterLength = afterLength;
		}
	}

	partial class SpanList
	{
		internal int Add( SortKey key )
		{
			if( mSpans == null )
				mSpans = new ArrayList();
			return mSpans.Add( key );
		}
	}

	partial class DisplayStyle
	{
		internal DisplayStyle( string key, int foreColorIndex, int backColorIndex, FontStyle fontStyle )
		{
			Key = key;
			ForeColorIndex = foreColorIndex;
			BackColorIndex = backColorIndex;
			FontStyle = fontStyle;
		}

		public int CompareTo( object obj )
		{
			return string.CompareOrdinal( Key, ((DisplayStyle)obj).Key );
		}
	}

	partial class DisplayStyleTable
	{
		/// <summary>
		/// Colour slots 0 and 1 hold the Text style's default fore and back colours.
		/// </summary>
		internal DisplayStyleTable( Color textForeColor, Color textBackColor )
		{
			mColorList = new ArrayList();
			mCustomStyleList = new ArrayList();
			mColorList.Add( textForeColor );
			mColorList.Add( textBackColor );
			textForeColorIndex = 0;
			textBackColorIndex = 1;
		}

		/// <summary>
		/// The slot of a colour, added when new; Color.Empty gives -1.
		/// </summary>
		internal int AddColor( Color color )
		{
			if( color == Color.Empty )
				return -1;
			for( int i = 0; i < mColorList.Count; i++ )
				if( ((Color)mColorList[i]).ToArgb() == color.ToArgb() )
					return i;
			return mColorList.Add( color );
		}

		internal int IndexOf( string key )
		{
			return mCustomStyleList.BinarySearch( new DisplayStyle( key, -1, -1, FontStyle.Regular ) );
		}

		internal int GetFontIndex( string name )
		{
			return IndexOf( name );
		}

		internal Color GetForeColor( int styleIndex )
		{
			return (Color)mColorList[styleIndex < 0 ? textForeColorIndex : ForeColorIndexAt( styleIndex )];
		}

		internal Color GetBackColor( int styleIndex )
		{
			return (Color)mColorList[styleIndex < 0 ? textBackColorIndex : BackColorIndexAt( styleIndex )];
		}

		internal ArrayList GetDisplayStyleNameList()
		{
			ArrayList names = new ArrayList();
			foreach( DisplayStyle style in mCustomStyleList )
				names.Add( style.Key );
			return names;
		}
	}
}

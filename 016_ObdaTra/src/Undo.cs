/*
 * Holds undoable edit records plus the undo stacks, a span-list helper and a style table of an
 * editor. Each concrete Action keeps an IEditable and the locations it needs, and its Redo and
 * Undo run their edit between StartAction and EndAction on that editable. CompositeAction groups
 * several actions so they replay as one step. DisplayStyleTable keeps its styles in an ArrayList
 * sorted through IComparable so they can be binary-searched, and styles refer to colors by index,
 * where -1 means no color of their own and falls back to the cached indices of the "Text" style.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

namespace ObdaTra
{
	public abstract class Action
	{
		protected IEditable editable;
		protected ActionType actionType;

		public abstract bool Redo();
		public abstract bool Undo();

		/// <summary>
		/// Maps the action's type to a display label; any value without a case, including ones
		/// added to ActionType later, yields "Unknown action".
		/// </summary>
		public static string GetActionDescription( Action action )
		{
			switch ( action.ActionType )
			{
				case ActionType.None:				return "Not an action";
				case ActionType.UserAction:			return "User action";
				case ActionType.Insert:				return "Insert";
				case ActionType.Delete:				return "Delete";
				case ActionType.MoveCaret:			return "Move caret";
				case ActionType.SelectText:			return "Select text";
				case ActionType.Cut:				return "Cut";
				case ActionType.Paste:				return "Paste";
				case ActionType.Type:				return "Type";
				case ActionType.Tab:				return "Tab";
				case ActionType.Enter:				return "Enter";
				case ActionType.Backspace:			return "Backspace";
				case ActionType.Indent:				return "Indent";
				case ActionType.Unindent:			return "Unindent";
				case ActionType.CommentLines:		return "Comment lines";
				case ActionType.UncommentLines:		return "Uncomment lines";
				case ActionType.DragDrop:			return "Drag/Drop";
				case ActionType.ConvertTabsSpaces:	return "Convet tabs/spaces";
				case ActionType.Replace:			return "Replace";
				case ActionType.ReplaceAll:			return "Replace all";
				case ActionType.ChangeCase:			return "Change case";
				case ActionType.DeleteHorizontalWhiteSpace: return "Delete horizontal white space";
				default:							return "Unknown action";
			}
		}

		#region Properties
		public ActionType ActionType
		{
			get { return actionType; }
			set { actionType = value; }
		}
		#endregion
	}

	public class CompositeAction : Action
	{
		#region Private Member Variables
		/// <summary>
		/// Sub-actions in the order they were added; Redo walks it forwards and Undo backwards.
		/// </summary>
		private ArrayList mActions = new ArrayList() ;
		#endregion

		#region Constructors
		public CompositeAction( ActionType actionType, IEditable editable )
		{
			this.actionType = actionType ;
			this.editable = editable ;
		}
		#endregion

		#region Methods
		public void AddAction( Action action )
		{
			mActions.Add( action ) ;
		}
		#endregion

		#region Implementation of abstract methods
		/// <summary>
		/// Stops at the first sub-action whose Redo returns false and reports false, leaving the
		/// earlier sub-actions already redone.
		/// </summary>
		public override bool Redo()
		{
			for( int ix=0 ; ix<mActions.Count ; ix++ )
			{
				if( !(((Action)mActions[ix]).Redo()) )
					return false ;
			}

			return true ;
		}

		/// <summary>
		/// Runs in reverse so later edits are undone before the ones they were built on; with
		/// actions A, B, C the order is C, B, A, stopping at the first false.
		/// </summary>
		public override bool Undo()
		{
			for( int ix=mActions.Count-1 ; ix>=0 ; ix-- )
			{
				if( !(((Action)mActions[ix]).Undo()) )
					return false ;
			}

			return true ;
		}
		#endregion

		#region Properties
		public int ActionCount
		{
			get { return mActions.Count ; }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so a caller that adds or removes items changes
		/// what this composite replays.
		/// </summary>
		public ArrayList ActionList
		{
			get { return mActions ;}
		}
		#endregion
	}

	public class ActionCaretMove : Action
	{
		public TextLocation LcOld ;
		public TextLocation LcNew ;

		#region Constructors
		public ActionCaretMove( IEditable editable, TextLocation lcOld, TextLocation lcNew )
		{
			this.actionType = ActionType.MoveCaret ;
			this.editable = editable ;
			this.LcOld = new TextLocation( lcOld ) ;
			this.LcNew = new TextLocation( lcNew ) ;
		}
		#endregion
		#region Implementation of abstract methods
		public override bool Redo()
		{
			editable.StartAction() ;
			editable.SetCaretLineChar( LcNew ) ;
			editable.UpdateCaretPos() ;
			editable.EndAction() ;

			return true ;
		}

		public override bool Undo()
		{
			editable.StartAction() ;
			editable.SetCaretLineChar( LcOld ) ;
			editable.UpdateCaretPos() ;
			editable.EndAction() ;

			return true ;
		}
		#endregion
	}

	/// <summary>
	/// Records text inserted between LcStart and LcEnd; the text itself is only kept while the
	/// insertion is undone.
	/// </summary>
	public class ActionInsert : Action
	{
		public string StrText ;
		public TextLocation LcStart ;
		public TextLocation LcEnd ;

		#region Constructors
		public ActionInsert( IEditable editable, TextLocation lcStart, TextLocation lcEnd )
		{
			this.actionType = ActionType.Insert ;
			this.editable = editable ;
			// Null at first because the text is still in the document; Undo fills it just before
			// deleting.
			this.StrText = null ;
			this.LcStart = new TextLocation( lcStart ) ;
			this.LcEnd = new TextLocation( lcEnd ) ;
		}
		#endregion
		#region Implementation of abstract methods
		public override bool Redo()
		{
			editable.StartAction() ;
			// Depends on an earlier Undo having filled StrText, so this action is meant to be
			// redone only after being undone.
			editable.Insert( LcStart, StrText ) ;
			// Cleared once the text is back in the document, since the next Undo reads it again.
			StrText = null ;
			editable.EndAction() ;

			return true ;
		}

		public override bool Undo()
		{
			editable.StartAction() ;

			// Must read the range before Delete removes it, or the text for a later Redo would be
			// lost.
			StrText = editable.GetString( LcStart, LcEnd ) ;

			editable.Delete( LcStart, LcEnd ) ;
			editable.EndAction() ;

			return true ;
		}
		#endregion
	}

	public class ActionDelete : Action
	{
		public string StrText ;
		public TextLocation LcStart ;
		public TextLocation LcEnd ;

		#region Constructors
		/// <summary>
		/// Reads the text in the constructor, so the action has to be built before the range is
		/// actually deleted.
		/// </summary>
		public ActionDelete( IEditable editable, TextLocation lcStart, TextLocation lcEnd )
		{
			this.actionType = ActionType.Delete ;
			this.editable = editable ;
			this.StrText = editable.GetString( lcStart, lcEnd ) ;
			this.LcStart = new TextLocation( lcStart ) ;
			this.LcEnd = new TextLocation( lcEnd ) ;
		}
		#endregion
		#region Implementation of abstract methods
		public override bool Redo()
		{
			editable.StartAction() ;

			// Read again from the document so the restored text matches its current content.
			StrText = editable.GetString( LcStart, LcEnd ) ;

			editable.Delete( LcStart, LcEnd ) ;
			editable.EndAction() ;

			return true ;
		}

		public override bool Undo()
		{
			editable.StartAction() ;
			editable.Insert( LcStart, StrText ) ;
			// Dropped once reinserted; Redo will take it fresh from the document.
			StrText = null ;
			editable.EndAction() ;

			return true ;
		}
		#endregion
	}

	public class ActionSelect : Action
	{
		public TextLocation LcStart ;
		public TextLocation LcEnd ;
		public bool LineWise ;

		#region Constructors
		public ActionSelect( IEditable editable, TextLocation lcStart, TextLocation lcEnd, bool lineWise )
		{
			this.actionType = ActionType.SelectText ;
			this.editable = editable ;
			this.LcStart = new TextLocation( lcStart ) ;
			this.LcEnd = new TextLocation( lcEnd ) ;
			this.LineWise = lineWise ;
		}
		#endregion
		#region Implementation of abstract methods
		public override bool Redo()
		{
			editable.StartAction() ;
			editable.Select( LcStart.L, LcStart.C, LcEnd.L, LcEnd.C, LineWise ) ;
			// After redoing, the caret sits at the end of the selection, matching where a forward
			// selection leaves it.
			editable.SetCaretLineChar( LcEnd ) ;
			editable.UpdateCaretPos() ;
			editable.EndAction() ;

			return true ;
		}

		public override bool Undo()
		{
			editable.StartAction() ;
			editable.UnSelect() ;
			// Undo puts the caret at LcStart, which is not necessarily where it was before the
			// selection was made.
			editable.SetCaretLineChar( LcStart ) ;
			editable.UpdateCaretPos() ;
			editable.EndAction() ;

			return true ;
		}
		#endregion
	}

	#region UndoManager
	partial class UndoManager
	{
		private Stack mRedos ;
		private Stack mUndos ;

		internal void PushAction( Action act )
		{
			mUndos.Push( act ) ;
		}

		/// <summary>
		/// Calls the single-step Undo count times and returns false as soon as one step fails; a
		/// count of zero or less does nothing and returns true.
		/// </summary>
		internal bool Undo( int count )
		{
			for( int i=0 ; i<count ; i++ )
			{
				if( !Undo() )
					return false ;
			}

			return true ;
		}

		/// <summary>
		/// Same as Undo(count) but for redo steps, halting at the first failure.
		/// </summary>
		internal bool Redo( int count )
		{
			for( int i=0 ; i<count ; i++ )
			{
				if( !Redo() )
					return false ;
			}
			return true ;
		}

		/// <summary>
		/// Stack.Pop throws InvalidOperationException on an empty stack, so callers should check
		/// CanUndo first.
		/// </summary>
		internal void PopAction()
		{
			mUndos.Pop() ;
		}

		internal void ClearRedo()
		{
			mRedos.Clear() ;
		}

		/// <summary>
		/// Like PopAction, Peek throws on an empty stack; the cast assumes only Action objects were
		/// pushed.
		/// </summary>
		internal Action PeekAction()
		{
			return ((Action)mUndos.Peek()) ;
		}

        internal bool CanRedo
        {
            get { return mRedos.Count > 0; }
        }

        internal bool CanUndo
        {
            get { return mUndos.Count > 0; }
        }

        internal int RedoCount { get { return mRedos.Count; } }

        internal int UndoCount
		{
			get { return mUndos.Count ; }
		}
	}
	#endregion

	#region SpanList
	partial class SpanList
	{
		private ArrayList mSpans ;

		#region Methods
		/// <summary>
		/// Wraps the position and the two lengths in a SortKey and returns whatever the SortKey
		/// overload returns.
		/// </summary>
		internal int Add( int pos, int beforeLength, int afterLength )
		{
			return Add( new SortKey( pos, beforeLength, afterLength ) ) ;
		}
		#endregion
		#region Properties
        internal int SpanCount { get { return mSpans.Count; } }

        #endregion
	}
	#endregion

    #region DisplayStyle
    partial class DisplayStyle : IComparable
    {
        internal string Key;
        internal int ForeColorIndex;
        internal int BackColorIndex;
        internal FontStyle FontStyle;
        internal string Description;

        /// <summary>
        /// -1 marks a style with no color of its own; ForeColorIndexAt and BackColorIndexAt then
        /// substitute the Text style's colors.
        /// </summary>
        internal bool HasNoForeColor { get { return ForeColorIndex == -1; } }
        internal bool HasNoBackColor { get { return BackColorIndex == -1; } }
    }
    #endregion

    #region StyleDefinition
    class StyleDefinition
    {
        internal string Name;
        internal string Foreground;
        internal string Background;
        internal string FontStyle;
    }
    #endregion

    #region DisplayStyleTable
    partial class DisplayStyleTable
    {
        #region private fields
        private ArrayList mColorList;
        private ArrayList mCustomStyleList;
        private DisplayStyle mCurrentStyle;
        /// <summary>
        /// Cached color indices of the "Text" style, kept in step by every setter that changes that
        /// style by name.
        /// </summary>
        internal int textForeColorIndex;
        internal int textBackColorIndex;
        #endregion
        #region private methods
        /// <summary>
        /// BinarySearch returns the bitwise complement of the insertion point when no equal style
        /// exists; with three styles where the new one belongs at index 1 it returns -2, and ~(-2)
        /// gives 1. Inserting there keeps the list sorted for later searches. An equal existing
        /// style is left in place and false is returned.
        /// </summary>
        private bool AddDisplayStyle( DisplayStyle displayStyle )
        {
            int index;
            index = mCustomStyleList.BinarySearch(displayStyle);
            if( index < 0 )
            {
                index = ~index;
                mCustomStyleList.Insert( index, displayStyle );
                return true;
            }
            return false;
        }

        private bool AddDisplayStyle( string name, Color foreColor, Color backColor, FontStyle fontStyle )
        {
            // Both colors are passed to AddColor before the duplicate check, so they are added
            // even when the style itself is rejected.
            return AddDisplayStyle( new DisplayStyle( name, AddColor( foreColor ), AddColor( backColor ), fontStyle ) );
        }

        private void RemoveDisplayStyle( DisplayStyle displayStyle )
        {
            mCustomStyleList.Remove(displayStyle);
        }
        #endregion
        #region internal methods
        internal bool SetDisplayStyle( string name, Color foreColor, Color backColor, FontStyle fontStyle )
        {
            // Colors are registered before the lookup so both branches can use the indices.
            int foreColorIndex = AddColor(foreColor);
            int backColorIndex = AddColor(backColor);

            int indexDisplayStyle = IndexOf(name);
            if( indexDisplayStyle >= 0 )
            {
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).ForeColorIndex = foreColorIndex;
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).BackColorIndex = backColorIndex;
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).FontStyle = fontStyle;
                // The cache is refreshed only when a "Text" style already exists; an index of -1
                // falls back to 0 for foreground and 1 for background.
                if (name == "Text")
                {
                    textForeColorIndex = foreColorIndex == -1 ? 0 : foreColorIndex;
                    textBackColorIndex = backColorIndex == -1 ? 1 : backColorIndex;
                }
                return true;
            }
            // Returns false here even though the style was added, so the result means updated
            // versus newly created, not success.
            AddDisplayStyle( name, foreColor, backColor, fontStyle );
            return false;
        }

        internal int ForeColorIndexAt(int index)
        {
            // The index must be a valid position in the style list; a style with ForeColorIndex -1
            // while the text index is 4 yields 4.
            int foreColorIndex = ((DisplayStyle)mCustomStyleList[index]).ForeColorIndex;
            if( foreColorIndex < 0 )
            {
                return textForeColorIndex;
            }
            return foreColorIndex;
        }

        internal int BackColorIndexAt(int index)
        {
            int backColorIndex = ((DisplayStyle)mCustomStyleList[index]).BackColorIndex;
            if( backColorIndex < 0 )
            {
                return textBackColorIndex;
            }
            return backColorIndex;
        }

        /// <summary>
        /// A negative index, such as a failed lookup, gives FontStyle.Regular instead of reading
        /// the list.
        /// </summary>
        internal FontStyle GetFontStyleAt(int index)
        {
            if(index >= 0)
                return ((DisplayStyle)mCustomStyleList[index]).FontStyle;
            return FontStyle.Regular;
        }

        internal Color GetForeColor( string name)
        {
            return GetForeColor( GetFontIndex( name ) );
        }

        internal Color GetBackColor( string name)
        {
            return GetBackColor( GetFontIndex( name ) );
        }

        /// <summary>
        /// Only changes an existing style; an unknown name adds nothing and returns false, unlike
        /// SetDisplayStyle.
        /// </summary>
        internal bool SetForeColor( string name, Color foreColor )
        {
            int indexDisplayStyle = IndexOf( name);
            if( indexDisplayStyle >= 0 )
            {
                int foreColorIndex = AddColor(foreColor);
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).ForeColorIndex = foreColorIndex;
                if (name == "Text")	textForeColorIndex = foreColorIndex == -1 ? 0 : foreColorIndex;
                return true;
            }
            return false;
        }

        internal bool SetBackColor( string name, Color backColor )
        {
            int indexDisplayStyle = IndexOf( name);
            if( indexDisplayStyle >= 0 )
            {
                int backColorIndex = AddColor(backColor);
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).BackColorIndex = backColorIndex;
                if (name == "Text")	textBackColorIndex = backColorIndex == -1 ? 1 : backColorIndex;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the style back to no color of its own; for "Text" the cached index returns to 0,
        /// the same fallback SetForeColor uses.
        /// </summary>
        internal bool ClearForeColor( string name )
        {
            int indexDisplayStyle = IndexOf( name);
            if( indexDisplayStyle >= 0 )
            {
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).ForeColorIndex = -1;
                if (name == "Text")	textForeColorIndex = 0;
                return true;
            }
            return false;
        }
        internal bool ClearBackColor( string name )
        {
            int indexDisplayStyle = IndexOf( name);
            if( indexDisplayStyle >= 0 )
            {
                ((DisplayStyle)mCustomStyleList[indexDisplayStyle]).BackColorIndex = -1;
                if (name == "Text")	textBackColorIndex = 1;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns null when both colors are Color.Empty, so callers must handle having no style.
        /// </summary>
        internal DisplayStyle GetOrCreateStyle( Color foreColor, Color backColor )
        {
            if (foreColor == Color.Empty && backColor == Color.Empty)
                return null;

            FontStyle style = FontStyle.Regular;

            string s;
            // The key encodes the ARGB values with F and B prefixes; a foreground alone whose
            // ToArgb is -65536 gives "F-65536", so equal color pairs always map to the same key
            // and share one style.
            if (foreColor == Color.Empty)
                s = "B" + backColor.ToArgb().ToString();
            else if (backColor == Color.Empty)
                s = "F" + foreColor.ToArgb().ToString();
            else
                s = "F" + foreColor.ToArgb().ToString() + "B" + backColor.ToArgb().ToString();

            int index = IndexOf(s);

            if( index >= 0 )
                return (DisplayStyle)mCustomStyleList[index];

            // New styles from this method always use FontStyle.Regular.
            DisplayStyle newDs = new DisplayStyle( s, AddColor(foreColor), AddColor(backColor), style );

            AddDisplayStyle(newDs);

            return newDs;

        }
        internal bool IsDisplayStyle( string strStyle )
        {
            // Null or empty names are rejected before the lookup.
            if (strStyle == null || strStyle == "")
                return false;
            return IndexOf(strStyle) >= 0;
        }
        #endregion
        #region internal properties
        internal int TextForeColorIndex { get { return textForeColorIndex; } }

        internal int StyleCount
        {
            get { return mCustomStyleList.Count; }
        }

        /// <summary>
        /// Reads the color list at the cached index, so that index must stay within mColorList.
        /// </summary>
        internal Color TextForeColor { get { return (Color)mColorList[textForeColorIndex]; } }

        internal Color TextBackColor { get { return (Color)mColorList[textBackColorIndex]; } }
        #endregion
    }
    #endregion
}

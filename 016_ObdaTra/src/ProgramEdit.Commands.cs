using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// ProgramEdit's find and replace, go to, indent and comment commands, and its status and
	/// keyboard areas.
	/// </summary>
	public partial class ProgramEdit
	{
		private bool overwrite = false;
		private bool statusAreaVisible = false;
		private bool keyboardVisible = false;
		private StatusBar statusBar = null;
		private Keyboard keyboard = null;
		private FindReplaceForm findForm = null;

		#region Find and replace
		/// <summary>
		/// Shows the find and replace dialog; replace starts it on the replace box.
		/// </summary>
		public void FindAndReplace( bool replace )
		{
			if( findForm == null || findForm.IsDisposed )
				findForm = new FindReplaceForm( this );
			if( HasSelection && selection.Start.L == selection.End.L )
				findForm.FindText.Text = GetString( selection.Start, selection.End );
			findForm.Show( FindForm() );
			( replace ? findForm.ReplaceText : findForm.FindText ).Focus();
		}

		private static bool IsWholeWord( string line, int index, int length )
		{
			return ( index == 0 || !IsWordChar( line[index - 1] ) ) && ( index + length >= line.Length || !IsWordChar( line[index + length] ) );
		}

		/// <summary>
		/// Selects the next match after the selection (or the caret), or the previous one before
		/// it when up; false when there is none.
		/// </summary>
		internal bool Find( string text, bool matchCase, bool wholeWord, bool up )
		{
			if( string.IsNullOrEmpty( text ) )
				return false;
			StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			TextLocationRange range = HasSelection ? selection.Normalize() : new TextLocationRange( caret, caret );
			for( int l = up ? range.Start.L : range.End.L; l >= 1 && l <= lines.Count; l += up ? -1 : 1 )
			{
				string line = lines[l - 1];
				int index;
				if( up )
				{
					int before = l == range.Start.L ? range.Start.C - 2 : line.Length - 1;
					index = before < 0 ? -1 : line.LastIndexOf( text, before, before + 1, comparison );
					while( index >= 0 && wholeWord && !IsWholeWord( line, index, text.Length ) )
						index = index == 0 ? -1 : line.LastIndexOf( text, index - 1, index, comparison );
				}
				else
				{
					int from = l == range.End.L ? range.End.C - 1 : 0;
					index = line.IndexOf( text, from, comparison );
					while( index >= 0 && wholeWord && !IsWholeWord( line, index, text.Length ) )
						index = line.IndexOf( text, index + 1, comparison );
				}
				if( index >= 0 && index + text.Length <= line.Length )
				{
					selection.Select( new TextLocation( l, index + 1 ), new TextLocation( l, index + text.Length + 1 ), false );
					caret = new TextLocation( selection.End );
					UpdateCaretPos();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces the selection when it is a match, then finds the next one.
		/// </summary>
		internal bool Replace( string text, string replacement, bool matchCase, bool wholeWord, bool up )
		{
			if( HasSelection && string.Equals( GetString( selection.Start, selection.End ), text, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase ) )
				ReplaceSelection( ActionType.Replace, replacement );
			return Find( text, matchCase, wholeWord, up );
		}

		/// <summary>
		/// Replaces every match in the document as one undo step; gives their number.
		/// </summary>
		internal int ReplaceAll( string text, string replacement, bool matchCase, bool wholeWord )
		{
			if( !Updateable || string.IsNullOrEmpty( text ) )
				return 0;
			CompositeAction action = new CompositeAction( ActionType.ReplaceAll, this );
			TextLocation oldCaret = new TextLocation( caret );
			int count = 0;
			StartAction();
			caret = new TextLocation( 1, 1 );
			selection.UnSelect();
			while( Find( text, matchCase, wholeWord, false ) )
			{
				TextLocation start = new TextLocation( selection.Start );
				action.AddAction( new ActionDelete( this, start, selection.End ) );
				Delete( start, selection.End );
				caret = Insert( start, replacement );
				action.AddAction( new ActionInsert( this, start, caret ) );
				selection.UnSelect();
				count++;
			}
			action.AddAction( new ActionCaretMove( this, oldCaret, caret ) );
			if( count > 0 )
				PushAction( action );
			EndAction();
			return count;
		}
		#endregion

		#region Go to
		/// <summary>
		/// Asks for a line number and goes there.
		/// </summary>
		public void GoTo()
		{
			using( Form form = new Form() )
			using( NumericUpDown number = new NumericUpDown() )
			{
				Label label = new Label();
				Button ok = new Button(), cancel = new Button();
				form.Text = "Go To Line";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
				form.ClientSize = new Size( 248, 72 );
				label.Text = "Line number (1 - " + lines.Count + "):";
				label.SetBounds( 8, 10, 140, 20 );
				number.SetBounds( 152, 8, 88, 20 );
				number.Minimum = 1;
				number.Maximum = lines.Count;
				number.Value = caret.L;
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds( 80, 40, 76, 24 );
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds( 164, 40, 76, 24 );
				form.Controls.AddRange( new Control[] { label, number, ok, cancel } );
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if( form.ShowDialog( FindForm() ) == DialogResult.OK )
					GoToLine( (int)number.Value );
			}
		}
		#endregion

		#region Indent and comment
		/// <summary>
		/// The first and last line that the selection covers, or the caret line; a selection
		/// ending at the start of a line leaves that line out.
		/// </summary>
		private void SelectedLines( out int first, out int last )
		{
			if( !HasSelection )
			{
				first = last = caret.L;
				return;
			}
			TextLocationRange range = selection.Normalize();
			first = range.Start.L;
			last = range.End.C == 1 && range.End.L > first ? range.End.L - 1 : range.End.L;
		}

		/// <summary>
		/// Changes the start of each selected line as one undo step: newStart gives the length
		/// of the line's start to replace and the text to put there.
		/// </summary>
		private void EditLineStarts( ActionType type, Func<string, Tuple<int, string>> newStart )
		{
			if( !Updateable )
				return;
			int first, last;
			SelectedLines( out first, out last );
			bool wholeLines = HasSelection;
			CompositeAction action = new CompositeAction( type, this );
			TextLocation oldCaret = new TextLocation( caret );
			StartAction();
			for( int l = first; l <= last; l++ )
			{
				Tuple<int, string> change = newStart( lines[l - 1] );
				int remove = change.Item1;
				if( remove > 0 )
				{
					action.AddAction( new ActionDelete( this, new TextLocation( l, 1 ), new TextLocation( l, remove + 1 ) ) );
					Delete( new TextLocation( l, 1 ), new TextLocation( l, remove + 1 ) );
				}
				string text = change.Item2;
				if( !string.IsNullOrEmpty( text ) )
				{
					TextLocation end = Insert( new TextLocation( l, 1 ), text );
					action.AddAction( new ActionInsert( this, new TextLocation( l, 1 ), end ) );
				}
				// With no selection the caret stays with its text.
				if( !wholeLines )
					caret = new TextLocation( l, Math.Max( caret.C - remove, 1 ) + ( text ?? "" ).Length );
			}
			if( wholeLines )
				selection.Select( new TextLocation( first, 1 ), new TextLocation( last, lines[last - 1].Length + 1 ), true );
			caret = wholeLines ? new TextLocation( selection.End ) : Clamp( caret );
			action.AddAction( new ActionCaretMove( this, oldCaret, caret ) );
			if( action.ActionCount > 1 )
				PushAction( action );
			EndAction();
		}

		/// <summary>
		/// Indents the selected lines, or the caret line, by a tab.
		/// </summary>
		public void IncreaseLineIndent()
		{
			EditLineStarts( ActionType.Indent, line => Tuple.Create( 0, line.Length > 0 ? "\t" : "" ) );
		}

		/// <summary>
		/// Takes a tab, or up to a tab's width of spaces, from the start of the selected lines.
		/// </summary>
		public void DecreaseLineIndent()
		{
			EditLineStarts( ActionType.Unindent, line =>
			{
				int spaces = 0;
				while( spaces < tabSize && spaces < line.Length && line[spaces] == ' ' )
					spaces++;
				return Tuple.Create( line.StartsWith( "\t" ) ? 1 : spaces, "" );
			} );
		}

		/// <summary>
		/// Puts the config's line-comment text before each selected line.
		/// </summary>
		public void CommentSelection()
		{
			string comment = LineCommentText;
			if( comment != null )
				EditLineStarts( ActionType.CommentLines, line => Tuple.Create( 0, comment ) );
		}

		/// <summary>
		/// Takes the config's line-comment text from the selected lines that begin with it, after
		/// their indent.
		/// </summary>
		public void UncommentSelection()
		{
			string comment = LineCommentText;
			if( comment == null )
				return;
			EditLineStarts( ActionType.UncommentLines, line =>
			{
				string rest = line.TrimStart( ' ', '\t' );
				string indent = line.Substring( 0, line.Length - rest.Length );
				return rest.StartsWith( comment ) ? Tuple.Create( indent.Length + comment.Length, indent ) : Tuple.Create( 0, "" );
			} );
		}
		#endregion

		#region Status and keyboard areas
		[DefaultValue( false ), Category( "Appearance" )]
		public bool StatusAreaVisible
		{
			get { return statusAreaVisible; }
			set
			{
				statusAreaVisible = value;
				if( value && statusBar == null )
				{
					statusBar = new StatusBar();
					statusBar.ShowPanels = true;
					statusBar.SizingGrip = false;
					statusBar.Dock = DockStyle.Bottom;
					foreach( int width in new int[] { 0, 40, 64 } )
					{
						StatusBarPanel panel = new StatusBarPanel();
						if( width == 0 ) panel.AutoSize = StatusBarPanelAutoSize.Spring; else panel.Width = width;
						statusBar.Panels.Add( panel );
					}
					Controls.Add( statusBar );
				}
				if( statusBar != null )
					statusBar.Visible = value;
				UpdateStatus();
				UpdateScrollBars();
				Invalidate();
			}
		}

		/// <summary>
		/// The status area's texts: caret line and column, insert or overwrite, modified.
		/// </summary>
		internal string[] StatusTexts
		{
			get { return new string[] { "Ln " + caret.L + ", Col " + caret.C, overwrite ? "OVR" : "INS", modified ? "Modified" : "" }; }
		}

		private void UpdateStatus()
		{
			if( !statusAreaVisible )
				return;
			string[] texts = StatusTexts;
			for( int i = 0; i < texts.Length; i++ )
				statusBar.Panels[i].Text = texts[i];
		}

		/// <summary>
		/// Shows an on-screen keyboard inside the control whose keys type into the text.
		/// </summary>
		[DefaultValue( false ), Category( "Appearance" )]
		public bool KeyboardVisible
		{
			get { return keyboardVisible; }
			set
			{
				keyboardVisible = value;
				if( value && keyboard == null )
				{
					keyboard = new Keyboard();
					keyboard.Dock = DockStyle.Bottom;
					keyboard.Height = 112;
					keyboard.ButtonPress += Keyboard_ButtonPress;
					Controls.Add( keyboard );
				}
				if( keyboard != null )
					keyboard.Visible = value;
				UpdateScrollBars();
				Invalidate();
			}
		}

		private void Keyboard_ButtonPress( object sender, EventArgs e )
		{
			char c = keyboard.CurrentChar;
			if( c == '\b' )
				Backspace();
			else if( c == '\n' )
				ReplaceSelection( ActionType.Enter, "\n" );
			else if( c != '\0' )
				TypeChar( c );
		}
		#endregion
	}

	/// <summary>
	/// The find and replace dialog: finds up or down, with match case and whole word,
	/// replaces and replaces all.
	/// </summary>
	internal class FindReplaceForm : Form
	{
		internal TextBox FindText = new TextBox();
		internal TextBox ReplaceText = new TextBox();
		internal CheckBox MatchCase = new CheckBox();
		internal CheckBox WholeWord = new CheckBox();
		internal RadioButton Up = new RadioButton();
		internal RadioButton Down = new RadioButton();
		internal Label Message = new Label();
		private ProgramEdit owner;

		internal FindReplaceForm( ProgramEdit owner )
		{
			this.owner = owner;
			Text = "Find and Replace";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size( 376, 148 );
			Label findLabel = new Label(), replaceLabel = new Label();
			findLabel.Text = "Find what:";
			findLabel.SetBounds( 8, 12, 80, 20 );
			FindText.SetBounds( 88, 8, 180, 20 );
			replaceLabel.Text = "Replace with:";
			replaceLabel.SetBounds( 8, 40, 80, 20 );
			ReplaceText.SetBounds( 88, 36, 180, 20 );
			MatchCase.Text = "Match case";
			MatchCase.SetBounds( 8, 68, 120, 20 );
			WholeWord.Text = "Whole word";
			WholeWord.SetBounds( 8, 92, 120, 20 );
			Up.Text = "Up";
			Up.SetBounds( 136, 68, 60, 20 );
			Down.Text = "Down";
			Down.Checked = true;
			Down.SetBounds( 136, 92, 60, 20 );
			Message.SetBounds( 8, 120, 260, 20 );
			Button find = new Button(), replace = new Button(), replaceAll = new Button(), close = new Button();
			find.Text = "Find Next";
			find.SetBounds( 280, 8, 88, 24 );
			find.Click += ( s, e ) => Report( owner.Find( FindText.Text, MatchCase.Checked, WholeWord.Checked, Up.Checked ) ? "" : "Text not found." );
			replace.Text = "Replace";
			replace.SetBounds( 280, 36, 88, 24 );
			replace.Click += ( s, e ) => Report( owner.Replace( FindText.Text, ReplaceText.Text, MatchCase.Checked, WholeWord.Checked, Up.Checked ) ? "" : "Text not found." );
			replaceAll.Text = "Replace All";
			replaceAll.SetBounds( 280, 64, 88, 24 );
			replaceAll.Click += ( s, e ) => Report( owner.ReplaceAll( FindText.Text, ReplaceText.Text, MatchCase.Checked, WholeWord.Checked ) + " occurrence(s) replaced." );
			close.Text = "Close";
			close.SetBounds( 280, 116, 88, 24 );
			close.Click += ( s, e ) => Hide();
			Controls.AddRange( new Control[] { findLabel, FindText, replaceLabel, ReplaceText, MatchCase, WholeWord, Up, Down, Message, find, replace, replaceAll, close } );
			AcceptButton = find;
			CancelButton = close;
			FormClosing += ( s, e ) => { if( e.CloseReason == CloseReason.UserClosing ) { e.Cancel = true; Hide(); } };
		}

		private void Report( string text )
		{
			Message.Text = text;
		}
	}
}

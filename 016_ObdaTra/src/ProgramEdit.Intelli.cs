using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	public delegate void IntelliTooltipPopupEventHandler( object sender, IntelliTooltipPopupEventArgs e );
	public delegate void IntelliListPopupEventHandler( object sender, IntelliListPopupEventArgs e );
	public delegate void IntelliPromptPopupEventHandler( object sender, IntelliPromptPopupEventArgs e );

	/// <summary>
	/// ProgramEdit's Intelli list, prompt and tooltip: typing the list char after a word, or "("
	/// after a name, and resting the mouse on a word ask the handlers what to show.
	/// </summary>
	public partial class ProgramEdit
	{
		private bool intelliListEnabled = false;
		private bool intelliPromptEnabled = false;
		private bool intelliTooltipEnabled = false;
		private Timer restTimer = null;
		private Point restPoint;
		private ToolTip intelliTooltip = null;
		internal IntelliListPopup intelliList = null;
		internal IntelliPromptPopup intelliPrompt = null;

		public event IntelliListPopupEventHandler IntelliListPopup;
		public event IntelliPromptPopupEventHandler IntelliPromptPopup;
		public event IntelliTooltipPopupEventHandler IntelliTooltipPopup;

		[DefaultValue( false ), Category( "Behavior" )]
		public bool IntelliListEnabled
		{
			get { return intelliListEnabled; }
			set { intelliListEnabled = value; }
		}

		[DefaultValue( false ), Category( "Behavior" )]
		public bool IntelliPromptEnabled
		{
			get { return intelliPromptEnabled; }
			set { intelliPromptEnabled = value; }
		}

		[DefaultValue( false ), Category( "Behavior" )]
		public bool IntelliTooltipEnabled
		{
			get { return intelliTooltipEnabled; }
			set { intelliTooltipEnabled = value; }
		}

		/// <summary>
		/// The word that ends just before a place, or null.
		/// </summary>
		private string WordBefore( TextLocation lc )
		{
			if( lc.C < 2 || !IsWordChar( lines[lc.L - 1][lc.C - 2] ) )
				return null;
			TextLocationRange word = WordAt( new TextLocation( lc.L, lc.C - 1 ) );
			return GetString( word.Start, new TextLocation( lc.L, lc.C ) );
		}

		/// <summary>
		/// After a typed character: the list char after a word asks for a list, "(" after a
		/// name asks for a prompt.
		/// </summary>
		private void CharTyped( char c )
		{
			TextLocation before = new TextLocation( caret.L, caret.C - 1 );
			string word = WordBefore( before );
			if( word == null )
				return;
			if( c == IntelliListChar && intelliListEnabled && IntelliListPopup != null )
			{
				IntelliListPopupEventArgs e = new IntelliListPopupEventArgs( c.ToString(), word, before );
				IntelliListPopup( this, e );
				if( e.Choices != null && e.Choices.Count > 0 )
				{
					CloseIntelli();
					intelliList = new IntelliListPopup( this, e );
					intelliList.Location = PointToScreen( new Point( PointAt( caret ).X, PointAt( caret ).Y + LineHeight ) );
					intelliList.Show();
				}
			}
			else if( c == '(' && intelliPromptEnabled && IntelliPromptPopup != null )
			{
				IntelliPromptPopupEventArgs e = new IntelliPromptPopupEventArgs( word, before );
				IntelliPromptPopup( this, e );
				if( e.Prompts != null && e.Prompts.Count > 0 )
				{
					CloseIntelli();
					intelliPrompt = new IntelliPromptPopup( this, e.Prompts );
					intelliPrompt.Location = PointToScreen( new Point( PointAt( caret ).X, PointAt( caret ).Y + LineHeight ) );
					intelliPrompt.Show();
				}
			}
		}

		internal void CloseIntelli()
		{
			if( intelliList != null ) { intelliList.Dispose(); intelliList = null; }
			if( intelliPrompt != null ) { intelliPrompt.Dispose(); intelliPrompt = null; }
		}

		/// <summary>
		/// Inserts the item picked from the list and closes it.
		/// </summary>
		internal void PickIntelliItem( string item )
		{
			CloseIntelli();
			Insert( item );
			Focus();
		}

		/// <summary>
		/// The mouse moved: once it rests for half a second the tooltip is asked for.
		/// </summary>
		private void MouseRested( MouseEventArgs e )
		{
			if( !intelliTooltipEnabled || e.Location == restPoint )
				return;
			restPoint = e.Location;
			if( intelliTooltip != null )
				intelliTooltip.Hide( this );
			if( restTimer == null )
			{
				restTimer = new Timer();
				restTimer.Interval = 500;
				restTimer.Tick += ( s, a ) => { restTimer.Stop(); ShowTooltipAt( restPoint ); };
			}
			restTimer.Stop();
			restTimer.Start();
		}

		/// <summary>
		/// Asks for the tooltip of the word under a point and shows it; gives its text or null.
		/// </summary>
		internal string ShowTooltipAt( Point point )
		{
			if( !TextRectangle.Contains( point ) || IntelliTooltipPopup == null )
				return null;
			TextLocation place = PlaceAt( point.X, point.Y );
			string line = lines[place.L - 1];
			// The place nearest the point may be after the word's last letter.
			if( PointAt( place ).X > point.X && place.C > 1 )
				place = new TextLocation( place.L, place.C - 1 );
			if( place.C > line.Length || !IsWordChar( line[place.C - 1] ) )
				return null;
			TextLocationRange word = WordAt( place );
			IntelliTooltipPopupEventArgs e = new IntelliTooltipPopupEventArgs( GetString( word.Start, word.End ), word.Start );
			IntelliTooltipPopup( this, e );
			if( e.ItemTooltip != null )
			{
				if( intelliTooltip == null )
					intelliTooltip = new ToolTip();
				intelliTooltip.Show( e.ItemTooltip, this, point.X, point.Y + LineHeight );
			}
			return e.ItemTooltip;
		}
	}

	/// <summary>
	/// The Intelli list: the handler's choices with their images, ItemsPerPage rows; Enter or a
	/// double click inserts the item, Escape closes.
	/// </summary>
	internal class IntelliListPopup : Form
	{
		internal ListBox List = new ListBox();
		private ProgramEdit owner;
		private IntelliListPopupEventArgs args;

		internal IntelliListPopup( ProgramEdit owner, IntelliListPopupEventArgs args )
		{
			this.owner = owner;
			this.args = args;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			Font font = args.ItemFont ?? owner.Font;
			int imageHeight = args.ItemImageList == null ? 0 : args.ItemImageList.ImageSize.Height;
			List.DrawMode = DrawMode.OwnerDrawFixed;
			List.Font = font;
			List.ItemHeight = Math.Max( font.Height, imageHeight ) + 2;
			List.IntegralHeight = false;
			foreach( object choice in args.Choices )
				List.Items.Add( choice );
			List.SelectedIndex = 0;
			int rows = args.ItemsPerPage > 0 ? args.ItemsPerPage : 8;
			List.Dock = DockStyle.Fill;
			List.DrawItem += DrawItem;
			List.DoubleClick += ( s, e ) => Pick();
			List.KeyDown += ( s, e ) =>
			{
				if( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ) { Pick(); e.Handled = true; }
				else if( e.KeyCode == Keys.Escape ) { owner.CloseIntelli(); owner.Focus(); e.Handled = true; }
			};
			ClientSize = new Size( 220, rows * List.ItemHeight + 4 );
			Controls.Add( List );
		}

		internal int RowsPerPage { get { return ( ClientSize.Height - 4 ) / List.ItemHeight; } }

		internal void Pick()
		{
			if( List.SelectedItem != null )
				owner.PickIntelliItem( List.SelectedItem.ToString() );
		}

		private void DrawItem( object sender, DrawItemEventArgs e )
		{
			if( e.Index < 0 )
				return;
			e.DrawBackground();
			int x = e.Bounds.X + 2;
			if( args.ItemImageList != null && args.ImageIndexes != null && e.Index < args.ImageIndexes.Count )
			{
				int image = (int)args.ImageIndexes[e.Index];
				if( image >= 0 && image < args.ItemImageList.Images.Count )
					args.ItemImageList.Draw( e.Graphics, x, e.Bounds.Y + 1, image );
				x += args.ItemImageList.ImageSize.Width + 2;
			}
			using( Brush brush = new SolidBrush( ( e.State & DrawItemState.Selected ) != 0 ? SystemColors.HighlightText : SystemColors.WindowText ) )
				e.Graphics.DrawString( List.Items[e.Index].ToString(), List.Font, brush, x, e.Bounds.Y + 1 );
		}
	}

	/// <summary>
	/// The Intelli prompt: one overload at a time, line breaks kept; Up and Down, or a click,
	/// step through them; Escape or typing closes it.
	/// </summary>
	internal class IntelliPromptPopup : Form
	{
		private ArrayList prompts;
		private int index = 0;
		internal Label promptLabel = new Label();

		internal IntelliPromptPopup( ProgramEdit owner, ArrayList prompts )
		{
			this.prompts = prompts;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			KeyPreview = true;
			BackColor = SystemColors.Info;
			promptLabel.AutoSize = true;
			promptLabel.Location = new Point( 2, 2 );
			promptLabel.Click += ( s, e ) => Step( 1 );
			Controls.Add( promptLabel );
			KeyDown += ( s, e ) =>
			{
				if( e.KeyCode == Keys.Down ) Step( 1 );
				else if( e.KeyCode == Keys.Up ) Step( -1 );
				else if( e.KeyCode == Keys.Escape ) { Hide(); owner.Focus(); }
			};
			// Typing goes on in the editor, and closes the prompt.
			KeyPress += ( s, e ) =>
			{
				if( !char.IsControl( e.KeyChar ) ) { Hide(); owner.Focus(); owner.TypeChar( e.KeyChar ); }
			};
			Step( 0 );
		}

		internal int Index { get { return index; } }

		internal string Prompt { get { return promptLabel.Text; } }

		/// <summary>
		/// Shows the next (1) or previous (-1) overload, going round.
		/// </summary>
		internal void Step( int delta )
		{
			index = ( index + delta + prompts.Count ) % prompts.Count;
			promptLabel.Text = ( prompts.Count > 1 ? "(" + ( index + 1 ) + " of " + prompts.Count + ")  " : "" ) + prompts[index];
			ClientSize = new Size( promptLabel.PreferredWidth + 6, promptLabel.PreferredHeight + 6 );
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// ProgramEdit's files and printing: the commands ask before a modified document is lost.
	/// </summary>
	public partial class ProgramEdit
	{
		/// <summary>
		/// Asks whether to save changes (Yes, No or Cancel), and shows a file dialog.
		/// </summary>
		internal Func<string, DialogResult> AskSave = text => MessageBox.Show( text, "ProgramEdit", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
		internal Func<CommonDialog, DialogResult> ShowFileDialog = dialog => dialog.ShowDialog();
		private const string FileFilter = "All Files (*.*)|*.*|Text Files (*.txt)|*.txt";
		private int printLine;

		/// <summary>
		/// True when it is fine to go on: nothing is lost, or the user said No, or the changes
		/// were saved. A read-only document is not asked for.
		/// </summary>
		public bool SaveModified()
		{
			if( !modified || readOnly || !hasContent )
				return true;
			switch( AskSave( "Save changes to " + ( fileName == null ? "Untitled" : Path.GetFileName( fileName ) ) + "?" ) )
			{
				case DialogResult.Yes: return Save();
				case DialogResult.No: return true;
				default: return false;
			}
		}

		/// <summary>
		/// Asks for a file and loads it.
		/// </summary>
		public void Open()
		{
			if( !SaveModified() )
				return;
			using( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = FileFilter;
				dialog.CheckFileExists = true;
				if( ShowFileDialog( dialog ) == DialogResult.OK )
					LoadFile( dialog.FileName );
			}
		}

		/// <summary>
		/// Writes the document to its file; an untitled one goes through SaveAs.
		/// </summary>
		public bool Save()
		{
			if( !hasContent )
				return false;
			if( fileName == null )
				return SaveAs();
			File.WriteAllText( fileName, string.Join( Environment.NewLine, lines.ToArray() ) );
			modified = false;
			UpdateStatus();
			return true;
		}

		/// <summary>
		/// Asks for a file name and writes the document there.
		/// </summary>
		public bool SaveAs()
		{
			if( !hasContent )
				return false;
			using( SaveFileDialog dialog = new SaveFileDialog() )
			{
				dialog.Filter = FileFilter;
				if( fileName != null )
					dialog.FileName = fileName;
				if( ShowFileDialog( dialog ) != DialogResult.OK )
					return false;
				fileName = dialog.FileName;
			}
			return Save();
		}

		private PrintDocument CreatePrintDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DocumentName = fileName == null ? "Untitled" : Path.GetFileName( fileName );
			document.BeginPrint += ( s, e ) => printLine = 1;
			document.PrintPage += ( s, e ) =>
			{
				printLine = PrintPage( e.Graphics, e.MarginBounds, printLine );
				e.HasMorePages = printLine <= lines.Count;
			};
			return document;
		}

		/// <summary>
		/// Prints the lines from firstPrinted on that fit in bounds (in hundredths of an inch), in
		/// the control's font and colours; gives the first line of the next page. The page is drawn
		/// in points, a unit that a printer's text and its rectangles agree on.
		/// </summary>
		internal int PrintPage( Graphics g, Rectangle bounds, int firstPrinted )
		{
			g.PageUnit = GraphicsUnit.Point;
			RectangleF area = new RectangleF( bounds.X * 0.72f, bounds.Y * 0.72f, bounds.Width * 0.72f, bounds.Height * 0.72f );
			float height = Font.GetHeight( g );
			int perPage = Math.Max( 1, (int)( area.Height / height ) );
			using( StringFormat format = new StringFormat( StringFormat.GenericTypographic ) )
			{
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				float width = g.MeasureString( new string( 'M', 20 ), Font, PointF.Empty, format ).Width / 20;
				int l = firstPrinted;
				for( ; l <= lines.Count && l < firstPrinted + perPage; l++ )
				{
					float y = area.Y + ( l - firstPrinted ) * height;
					string line = lines[l - 1];
					for( int i = 0; i < line.Length; i++ )
					{
						if( line[i] == ' ' || line[i] == '\t' )
							continue;
						using( Brush brush = new SolidBrush( CharColor( l, i ) ) )
							g.DrawString( line[i].ToString(), Font, brush, area.X + VisualColumn( new TextLocation( l, i + 1 ) ) * width, y, format );
					}
				}
				return l;
			}
		}

		/// <summary>
		/// Shows the print dialog and prints the document.
		/// </summary>
		public void Print()
		{
			using( PrintDocument document = CreatePrintDocument() )
			using( PrintDialog dialog = new PrintDialog() )
			{
				dialog.Document = document;
				if( ShowFileDialog( dialog ) == DialogResult.OK )
					document.Print();
			}
		}

		/// <summary>
		/// Shows the pages that Print would print.
		/// </summary>
		public void PrintPreview()
		{
			using( PrintDocument document = CreatePrintDocument() )
			using( PrintPreviewDialog dialog = new PrintPreviewDialog() )
			{
				dialog.Document = document;
				dialog.ShowDialog( this );
			}
		}
	}
}

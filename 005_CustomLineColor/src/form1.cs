/*
 * Loads a source file into a program editor, tints every other line with a rotating five-color
 * background, and lets a toolbar recolor or clear lines. The constructor applies the startup
 * pattern once, after designer setup. Afterwards the toolbar handler acts on the current selection
 * or, without one, on the caret line. All coloring goes through the editor's SetCustomBackColor
 * and RemoveCustomBackColor calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;

namespace CustomLineColor
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonRed;
		private System.Windows.Forms.ToolBarButton toolBarButtonYellow;
		private System.Windows.Forms.ToolBarButton toolBarButtonGreen;
		private System.Windows.Forms.ToolBarButton toolBarButtonCyan;
		private System.Windows.Forms.ToolBarButton toolBarButtonBlue;
		private System.Windows.Forms.ToolBarButton toolBarButtonRemove;
		/// <summary>
		/// Editor that holds the loaded text and the per-line custom background colors set by both
		/// the constructor and the toolbar handler.
		/// </summary>
		private ObdaTra.ProgramEdit programEdit1;
		/// <summary>
		/// Designer container, released in Dispose together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates programEdit1, and must precede the
			// coloring loop, whose bound LineCount depends on the loaded text.
			programEdit1.LoadFile(  "form1.cs" );

			// Lines are walked from 1 through LineCount in steps of two, so only odd lines get a
			// color and even lines keep the default background.
			for ( int i = 1; i <= programEdit1.LineCount; i += 2 )
			{
				switch ( i % 5 )
				{
					case 1:
						programEdit1.SetCustomBackColor( i, Color.Red );
						break;
					case 2:
						programEdit1.SetCustomBackColor( i, Color.Yellow );
						break;
					case 3:
						programEdit1.SetCustomBackColor( i, Color.Green );
						break;
					case 4:
						programEdit1.SetCustomBackColor( i, Color.Cyan );
						break;
					case 0:
						programEdit1.SetCustomBackColor( i, Color.Blue );
						break;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not from a finalizer.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run( new Form1() );
		}

		/// <summary>
		/// Each color button applies its color to every line of the selection, or to the caret line
		/// alone when nothing is selected. The remove button clears custom colors the same way.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ( e.Button == toolBarButtonRed )
			{
				if ( programEdit1.HasSelection )
				{
					// The range is normalized before its start and end lines are read, and both
					// line numbers are passed as the span to color.
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.SetCustomBackColor( range.Start.L, range.End.L, Color.Red );
				}
				else
				{
					programEdit1.SetCustomBackColor( programEdit1.CaretLine, Color.Red );
				}
			}
			else if ( e.Button == toolBarButtonYellow )
			{
				if ( programEdit1.HasSelection )
				{
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.SetCustomBackColor( range.Start.L, range.End.L, Color.Yellow );
				}
				else
				{
					programEdit1.SetCustomBackColor( programEdit1.CaretLine, Color.Yellow );
				}
			}
			else if ( e.Button == toolBarButtonGreen )
			{
				if ( programEdit1.HasSelection )
				{
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.SetCustomBackColor( range.Start.L, range.End.L, Color.Green );
				}
				else
				{
					programEdit1.SetCustomBackColor( programEdit1.CaretLine, Color.Green );
				}
			}
			else if ( e.Button == toolBarButtonCyan )
			{
				if ( programEdit1.HasSelection )
				{
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.SetCustomBackColor( range.Start.L, range.End.L, Color.Cyan );
				}
				else
				{
					programEdit1.SetCustomBackColor( programEdit1.CaretLine, Color.Cyan );
				}
			}
			else if ( e.Button == toolBarButtonBlue )
			{
				if ( programEdit1.HasSelection )
				{
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.SetCustomBackColor( range.Start.L, range.End.L, Color.Blue );
				}
				else
				{
					programEdit1.SetCustomBackColor( programEdit1.CaretLine, Color.Blue );
				}
			}
			else if ( e.Button == toolBarButtonRemove )
			{
				if ( programEdit1.HasSelection )
				{
					TextLocationRange range = programEdit1.SelectionRange.Normalize();
					programEdit1.RemoveCustomBackColor( range.Start.L, range.End.L );
				}
				else
				{
					programEdit1.RemoveCustomBackColor( programEdit1.CaretLine );
				}
			}
		}
	}
}

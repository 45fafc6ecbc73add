using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;

namespace CustomIndicator
{
	/// <summary>
	/// Form1 is a Form which contains a ProgamEdit control which can be
	/// loaded with custom Indicators.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The editor the indicators and the extra context menu items are attached to.
		/// </summary>
		private ProgramEdit programEdit1;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Indicator types must be registered before any AddIndicator call that refers to one by
		/// name.
		/// </summary>
		public Form1()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Add our custom Indicators to our ProgramEdit.
			programEdit1.AddIndicator(new Indicator1());
			programEdit1.AddIndicator(new Indicator2());

			// Add custom menu entries to our ProgramEdit's (available only within 
			// this example application.
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("-"));
			// Every item shares one handler, which tells them apart by their text, so each caption
			// here must match a key in IndicatorMenuItem_Click exactly.
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Add Indicator 1", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Remove Indicator 1", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Previous Indicator 1", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Next Indicator 1", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Clear All Indicator 1", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("-"));

			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Add Indicator 2", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Remove Indicator 2", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Previous Indicator 2", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Next Indicator 2", 
																new EventHandler(IndicatorMenuItem_Click)));
			programEdit1.ContextMenu.MenuItems.Add(new MenuItem("Clear All Indicator 2", 
																new EventHandler(IndicatorMenuItem_Click)));

			// NOTE: See bottom of Form1.cs for IndicatorMenuItem_Click function
			// for functioning of our custom ContextMenu items.


			// Start a new file.
			programEdit1.NewFile();

			// Insert some text and empty lines for demo background/foreground shading and
			// so we can scroll over our indicators.
			programEdit1.Insert("\nPlease right click and use the context \nmenu to add/remove Indicators.");
			// Fifteen blank lines give the document enough height to scroll past the markers.
			programEdit1.Insert("\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n");

			// Add one instance of our 1st indicator and one instance of our 2nd indicator.
			programEdit1.AddIndicator(2, "Indicator 1");
			programEdit1.AddIndicator(3, "Indicator 2");

			// Set the document as saved and scroll to top.
			programEdit1.Modified = false;
			programEdit1.GoToLine(1);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Maps the clicked item's caption to a command code and runs the matching editor call at
		/// the caret line or for one indicator name.
		/// </summary>
		public void IndicatorMenuItem_Click(object sender, EventArgs e)
		{
			// Initialize a Hashmap of the context menu item names mapped to a value
			// which we can switch on easier.
			if (MenuCommands.CommandCodes == null)
			{
				Hashtable items = new Hashtable(20, 0.5f);
				items.Add("Add Indicator 1", 0);
				items.Add("Remove Indicator 1", 1);
				items.Add("Previous Indicator 1", 2);
				items.Add("Next Indicator 1", 3);
				items.Add("Clear All Indicator 1", 4);
				items.Add("Add Indicator 2", 5);
				items.Add("Remove Indicator 2", 6);
				items.Add("Previous Indicator 2", 7);
				items.Add("Next Indicator 2", 8);
				items.Add("Clear All Indicator 2", 9);
				MenuCommands.CommandCodes = items;
			}

			// Ampersands are removed so a caption given a mnemonic still matches its key, for
			// example "&Add Indicator 1" becomes "Add Indicator 1".
			string name = ((MenuItem) sender).Text.Replace("&", "");

			if (name == null)
				return;

			// Separators and any caption not in the table give null, and the click is ignored.
			object code = MenuCommands.CommandCodes[name];
			if (code == null)
				return;

			// Codes 0 to 4 act on "Indicator 1" and 5 to 9 on "Indicator 2", each in the order
			// add, remove, previous, next, clear all.
			switch ((int) code)
			{
				default:
					return;

				case 0:
					programEdit1.AddIndicator(programEdit1.CaretLine, "Indicator 1");
					return;

				case 1:
					programEdit1.RemoveIndicator(programEdit1.CaretLine, "Indicator 1");
					return;

				case 2:
					programEdit1.PreviousIndicator("Indicator 1");
					return;

				case 3:
					programEdit1.NextIndicator("Indicator 1");
					return;

				case 4:
					programEdit1.ClearIndicators("Indicator 1");
					return;

				case 5:
					programEdit1.AddIndicator(programEdit1.CaretLine, "Indicator 2");
					return;

				case 6:
					programEdit1.RemoveIndicator(programEdit1.CaretLine, "Indicator 2");
					return;

				case 7:
					programEdit1.PreviousIndicator("Indicator 2");
					return;

				case 8:
					programEdit1.NextIndicator("Indicator 2");
					return;

				case 9:
					programEdit1.ClearIndicators("Indicator 2");
					return;
			}
		}
	}
}

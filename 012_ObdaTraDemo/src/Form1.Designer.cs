using System;
using System.Drawing;
using System.Windows.Forms;
using ObdaTra;

namespace ObdaTraDemo
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDirectionPicker;
        private DirectionPicker directionPicker6;
        private DirectionPicker directionPicker5;
        private DirectionPicker directionPicker4;
        private DirectionPicker directionPicker3;
        private DirectionPicker directionPicker2;
        private System.Windows.Forms.ToolTip toolTip1;
        private DirectionPicker directionPicker1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Menu_Popup compares the selected tab's Name with "tabPageEditPad", so renaming this page
        /// hides and disables every menu entry on the other tabs.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageEditPad;
        private System.Windows.Forms.MenuItem menuItemOpen;
        private System.Windows.Forms.MenuItem menuItemVBNET;
        private System.Windows.Forms.MenuItem menuItemClose;
        /// <summary>
        /// Starts checked in the constructor, and its C#, VB.NET and C++ entries uncheck one
        /// another; clicking a checked entry clears ConfigFile.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemCSharp;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemNew;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemSaveAs;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItemPrint;
        private System.Windows.Forms.MenuItem menuItemPrintPreview;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemStatusBar;
        private System.Windows.Forms.MenuItem menuItemVCPlusPlus;
        private System.Windows.Forms.ToolBarButton toolBarButtonClearBookmark;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrintPreview;
        private System.Windows.Forms.ToolBarButton toolBarButtonNextBookmark;
        /// <summary>
        /// The editor on the edit pad tab; the menu popup, menu clicks, toolbar clicks and closing
        /// the form all act on this instance.
        /// </summary>
        private ObdaTra.ProgramEdit programEdit1;
        private System.Windows.Forms.ToolBarButton toolBarButtonPreviousBookmark;
        private System.Windows.Forms.MenuItem menuItemFind;
        private System.Windows.Forms.ToolBarButton toolBarButtonUnComment;
        private System.Windows.Forms.MenuItem menuItem23;
        private System.Windows.Forms.ToolBarButton toolBarButtonBookmark;
        private System.Windows.Forms.MenuItem menuItemGoTo;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.MenuItem menuItemToolbar;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
        private System.Windows.Forms.MenuItem menuItemView;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton toolBarButtonPaste;
        private System.Windows.Forms.ToolBarButton toolBarButtonViewWhiteSpace;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopy;
        private System.Windows.Forms.MenuItem menuItemCopy;
        private System.Windows.Forms.ToolBarButton toolBarButtonFind;
        private System.Windows.Forms.ToolBarButton toolBarButtonCut;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.MenuItem menuItemCut;
        private System.Windows.Forms.MenuItem menuItemPaste;
        private System.Windows.Forms.ToolBarButton toolBarButtonDecreaseIndent;
        private System.Windows.Forms.MenuItem menuItemSelectAll;
        private System.Windows.Forms.ToolBarButton toolBarButtonComment;
        private System.Windows.Forms.MenuItem menuItem21;
        private System.Windows.Forms.ToolBarButton toolBarButtonUndo;
        private System.Windows.Forms.MenuItem menuItemDelete;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButtonSave;
        private System.Windows.Forms.ToolBarButton toolBarButtonIncreaseIndent;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton toolBarButtonRedo;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButtonNew;
        private System.Windows.Forms.MenuItem menuItemRedo;
        private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
        private System.Windows.Forms.MenuItem menuItemUndo;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.TabPage tabPageKeyboard;
        private ObdaTra.Keyboard keyboard2;
        private ObdaTra.Keyboard keyboard1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TabPage tabPageLabelPro;
        private ObdaTra.LabelPro labelPro18;
        private ObdaTra.LabelPro labelPro17;
        private ObdaTra.LabelPro labelPro16;
        private ObdaTra.LabelPro labelPro15;
        private ObdaTra.LabelPro labelPro14;
        private ObdaTra.LabelPro labelPro13;
        private ObdaTra.LabelPro labelPro12;
        private ObdaTra.LabelPro labelPro11;
        private ObdaTra.LabelPro labelPro10;
        private ObdaTra.LabelPro labelPro9;
        private ObdaTra.LabelPro labelPro8;
        private ObdaTra.LabelPro labelPro7;
        private ObdaTra.LabelPro labelPro6;
        private ObdaTra.LabelPro labelPro5;
        private ObdaTra.LabelPro labelPro4;
        private ObdaTra.LabelPro labelPro3;
        private ObdaTra.LabelPro labelPro2;
        private ObdaTra.LabelPro labelPro1;
        private System.Windows.Forms.TabPage tabPageMarquee;
        private ObdaTra.Marquee marquee8;
        private ObdaTra.Marquee marquee7;
        private ObdaTra.Marquee marquee6;
        private ObdaTra.Marquee marquee5;
        private ObdaTra.Marquee marquee4;
        private ObdaTra.Marquee marquee3;
        private ObdaTra.Marquee marquee2;
        private ObdaTra.Marquee marquee1;
        /// <summary>
        /// Index into marquee7Color and marquee7FontStyle together; both arrays hold eight entries,
        /// so the index wraps at the colour array's length and must stay in step with the style
        /// array.
        /// </summary>
        private int marquee7State;
        /// <summary>
        /// Index into marquee8Text; its parity picks the background bitmap, so even entries show
        /// the ground image and odd entries the sky image.
        /// </summary>
        private int marquee8State;
        /// <summary>
        /// Changing this array's length without matching marquee7FontStyle makes
        /// marquee7_TextRefresh index past the end of the shorter array.
        /// </summary>
        private System.Drawing.Color[] marquee7Color;
        /// <summary>
        /// Each entry pairs with the colour at the same index, so with eight entries the style
        /// sequence repeats every eight text refreshes.
        /// </summary>
        private System.Drawing.FontStyle[] marquee7FontStyle;
        /// <summary>
        /// Order matters because entries 0 and 2 get the ground background and entry 1 the sky
        /// background.
        /// </summary>
        private String[] marquee8Text;
        private System.Windows.Forms.TabPage tabPageNumericKeyPad;
        private ObdaTra.NumericKeyPad numericKeyPad8;
        private ObdaTra.NumericKeyPad numericKeyPad7;
        private ObdaTra.NumericKeyPad numericKeyPad6;
        private ObdaTra.NumericKeyPad numericKeyPad5;
        private ObdaTra.NumericKeyPad numericKeyPad4;
        private ObdaTra.NumericKeyPad numericKeyPad3;
        private ObdaTra.NumericKeyPad numericKeyPad2;
        private ObdaTra.NumericKeyPad numericKeyPad1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TabPage tabPageProgressBarPro;
        private ObdaTra.ProgressBarPro progressBarPro24;
        private ObdaTra.ProgressBarPro progressBarPro23;
        private ObdaTra.ProgressBarPro progressBarPro22;
        private ObdaTra.ProgressBarPro progressBarPro21;
        private ObdaTra.ProgressBarPro progressBarPro20;
        private ObdaTra.ProgressBarPro progressBarPro19;
        private ObdaTra.ProgressBarPro progressBarPro18;
        private ObdaTra.ProgressBarPro progressBarPro17;
        private ObdaTra.ProgressBarPro progressBarPro16;
        private ObdaTra.ProgressBarPro progressBarPro15;
        private ObdaTra.ProgressBarPro progressBarPro14;
        private ObdaTra.ProgressBarPro progressBarPro13;
        private ObdaTra.ProgressBarPro progressBarPro12;
        private ObdaTra.ProgressBarPro progressBarPro10;
        private ObdaTra.ProgressBarPro progressBarPro11;
        private ObdaTra.ProgressBarPro progressBarPro8;
        private ObdaTra.ProgressBarPro progressBarPro7;
        private ObdaTra.ProgressBarPro progressBarPro4;
        /// <summary>
        /// Last bar in the cascade 2, 4, 1, 3; when it reaches its maximum all four cascade bars
        /// return to their minimums together.
        /// </summary>
        private ObdaTra.ProgressBarPro progressBarPro3;
        private ObdaTra.ProgressBarPro progressBarPro1;
        private ObdaTra.ProgressBarPro progressBarPro9;
        /// <summary>
        /// Its value is copied straight into bars 5 to 24, so its range must lie within each of
        /// those bars' minimum and maximum.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBar1;
        private ObdaTra.ProgressBarPro progressBarPro6;
        /// <summary>
        /// First bar in the cascade; it steps on every tick while running, and each later bar steps
        /// only on ticks where the one before it sits at its maximum.
        /// </summary>
        private ObdaTra.ProgressBarPro progressBarPro2;
        private ObdaTra.ProgressBarPro progressBarPro5;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Only gates the timer-driven stepping; the track bar still sets bar values while this is
        /// false.
        /// </summary>
        private bool isStart;
        private System.Windows.Forms.TabPage tabPageStarSpace;
        private ObdaTra.StarSpace starSpace4;
        private ObdaTra.StarSpace starSpace3;
        private ObdaTra.StarSpace starSpace2;
        private ObdaTra.StarSpace starSpace1;
        /// <summary>
        /// Cycles through starSpace3Color and wraps to zero once it reaches the array length, so
        /// the first refresh shows the second colour, not the first.
        /// </summary>
        private int starSpace3State;
        /// <summary>
        /// Cycles through starSpace4Text and wraps to zero at the array length.
        /// </summary>
        private int starSpace4State;
        private System.Drawing.Color[] starSpace3Color;
        private String[] starSpace4Text;
        private System.Windows.Forms.TabPage tabPageUsageIndicator;
        private ObdaTra.UsageIndicator usageIndicator5;
        private ObdaTra.UsageIndicator usageIndicator4;
        private ObdaTra.UsageIndicator usageIndicator3;
        private ObdaTra.UsageIndicator usageIndicator2;
        private ObdaTra.UsageIndicator usageIndicator1;
        private System.Windows.Forms.TabPage tabPageLanguagesDemo;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Shows the configuration file for the language chosen in the tree view; the "Sample
        /// Settings" node closes both this editor and programEdit3.
        /// </summary>
        private ObdaTra.ProgramEdit programEdit2;
        private System.Windows.Forms.Splitter splitter2;
        /// <summary>
        /// Receives the same configuration file that programEdit2 shows; that file is set as
        /// ConfigFile before the sample code is loaded so the code is highlighted under it.
        /// </summary>
        private ObdaTra.ProgramEdit programEdit3;
        /// <summary>
        /// Each tick advances the progress bars only while isStart is true.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MainMenu mainMenu1;
    }
}

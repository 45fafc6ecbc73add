/*
 * Builds a window where the user adds or removes keywords and delimited tags on the ProgramEdit
 * control, each tied to a color group. The constructor reads the control's color group names once
 * and fills both combo boxes from that single list, preselecting "Keyword" and "Comment". The
 * button handlers then pass the current text box, check box and combo values straight to the
 * control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;

namespace DynamicConfig
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboBoxTagColorGroup;
		private System.Windows.Forms.TextBox textBoxEscapeChar;
		private System.Windows.Forms.TextBox textBoxBeginTag;
		private System.Windows.Forms.CheckBox checkBoxMultiLine;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonAddTag;
		private System.Windows.Forms.Button buttonRemoveTag;
		private System.Windows.Forms.TextBox textBoxEndTag;
		private System.Windows.Forms.Button buttonRemoveKeyword;
		private System.Windows.Forms.Button buttonAddKeyword;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxKeywordColorGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxKeyword;
		private ObdaTra.ProgramEdit programEdit1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// One list feeds both combo boxes, so index i names the same group in each.
			ArrayList ColorGroupNames = programEdit1.GetColorGroupNames();
			int defaultIndex = 0;
			
			comboBoxKeywordColorGroup.BeginUpdate();
			comboBoxKeywordColorGroup.Items.Clear();
			// If several names equal "Keyword", the last match wins; if none does, index 0 is
			// kept.
			for(int i=0;i<ColorGroupNames.Count;++i) 
			{
				comboBoxKeywordColorGroup.Items.Add(ColorGroupNames[i]);
				if( (string)ColorGroupNames[i] == "Keyword" )
				{
					defaultIndex = i;
				}
			}
			// With no group names the combo is empty, and setting index 0 on it throws
			// ArgumentOutOfRangeException.
			comboBoxKeywordColorGroup.SelectedIndex = defaultIndex;
			comboBoxKeywordColorGroup.EndUpdate();

			// defaultIndex is not reset here, so when no name is "Comment" the tag combo gets the
			// index chosen for "Keyword"; e.g. names [Text, Keyword] select Keyword in both.
			comboBoxTagColorGroup.BeginUpdate();
			comboBoxTagColorGroup.Items.Clear();
			for(int i=0;i<ColorGroupNames.Count;++i) 
			{
				comboBoxTagColorGroup.Items.Add(ColorGroupNames[i]);
				if( (string)ColorGroupNames[i] == "Comment" )
				{
					defaultIndex = i;
				}
			}
			comboBoxTagColorGroup.SelectedIndex = defaultIndex;
			comboBoxTagColorGroup.EndUpdate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			Application.Run(new Form1());
		}

		private void buttonAddKeyword_Click(object sender, System.EventArgs e)
		{
			string keyword = textBoxKeyword.Text;
			if(keyword!=string.Empty)
			{
				// The combo's Text, the selected group name, tells the control which color group
				// the keyword joins.
				programEdit1.AddKeyword(keyword, comboBoxKeywordColorGroup.Text);
			}
		}

		private void buttonRemoveKeyword_Click(object sender, System.EventArgs e)
		{
			string keyword = textBoxKeyword.Text;
			if(keyword!=string.Empty)
			{
				// Removal needs only the word; the selected color group is not passed.
				programEdit1.RemoveKeyword(keyword);
			}
		}

		private void buttonAddTag_Click(object sender, System.EventArgs e)
		{
			// Only the begin tag is required; an empty end tag or escape char is passed through
			// unchanged.
			if(textBoxBeginTag.Text!=string.Empty)
			{
				programEdit1.AddTag(textBoxBeginTag.Text,textBoxEndTag.Text,
					textBoxEscapeChar.Text,checkBoxMultiLine.Checked,comboBoxTagColorGroup.Text);
			}
		}

		private void buttonRemoveTag_Click(object sender, System.EventArgs e)
		{
			if(textBoxBeginTag.Text!=string.Empty)
			{
				// Both begin and end text go to RemoveTag, so the current end box content is part
				// of the request.
				programEdit1.RemoveTag(textBoxBeginTag.Text,textBoxEndTag.Text);
			}
		}
	}
}

namespace DynamicConfig
{
	partial class Form1
	{
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxKeyword = new System.Windows.Forms.TextBox();
			this.comboBoxKeywordColorGroup = new System.Windows.Forms.ComboBox();
			this.buttonAddKeyword = new System.Windows.Forms.Button();
			this.buttonRemoveKeyword = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBoxBeginTag = new System.Windows.Forms.TextBox();
			this.textBoxEndTag = new System.Windows.Forms.TextBox();
			this.textBoxEscapeChar = new System.Windows.Forms.TextBox();
			this.checkBoxMultiLine = new System.Windows.Forms.CheckBox();
			this.comboBoxTagColorGroup = new System.Windows.Forms.ComboBox();
			this.buttonAddTag = new System.Windows.Forms.Button();
			this.buttonRemoveTag = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.programEdit1 = new ObdaTra.ProgramEdit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.textBoxKeyword, this.label5, this.comboBoxKeywordColorGroup, this.buttonAddKeyword, this.buttonRemoveKeyword});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 112);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Keyword";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Keyword:";
			// 
			// textBoxKeyword
			// 
			this.textBoxKeyword.Location = new System.Drawing.Point(88, 20);
			this.textBoxKeyword.Name = "textBoxKeyword";
			this.textBoxKeyword.Size = new System.Drawing.Size(144, 20);
			this.textBoxKeyword.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.Text = "Color group:";
			// 
			// comboBoxKeywordColorGroup
			// 
			this.comboBoxKeywordColorGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKeywordColorGroup.Location = new System.Drawing.Point(88, 48);
			this.comboBoxKeywordColorGroup.Name = "comboBoxKeywordColorGroup";
			this.comboBoxKeywordColorGroup.Size = new System.Drawing.Size(144, 21);
			this.comboBoxKeywordColorGroup.TabIndex = 2;
			// 
			// buttonAddKeyword
			// 
			this.buttonAddKeyword.Location = new System.Drawing.Point(88, 80);
			this.buttonAddKeyword.Name = "buttonAddKeyword";
			this.buttonAddKeyword.Size = new System.Drawing.Size(68, 23);
			this.buttonAddKeyword.TabIndex = 3;
			this.buttonAddKeyword.Text = "Add";
			this.buttonAddKeyword.Click += new System.EventHandler(this.buttonAddKeyword_Click);
			// 
			// buttonRemoveKeyword
			// 
			this.buttonRemoveKeyword.Location = new System.Drawing.Point(164, 80);
			this.buttonRemoveKeyword.Name = "buttonRemoveKeyword";
			this.buttonRemoveKeyword.Size = new System.Drawing.Size(68, 23);
			this.buttonRemoveKeyword.TabIndex = 4;
			this.buttonRemoveKeyword.Text = "Remove";
			this.buttonRemoveKeyword.Click += new System.EventHandler(this.buttonRemoveKeyword_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label2, this.textBoxBeginTag, this.label3, this.textBoxEndTag, this.label4, this.textBoxEscapeChar,
				this.checkBoxMultiLine, this.label6, this.comboBoxTagColorGroup, this.buttonAddTag, this.buttonRemoveTag});
			this.groupBox2.Location = new System.Drawing.Point(256, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 112);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Tag";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.Text = "Begin:";
			// 
			// textBoxBeginTag
			// 
			this.textBoxBeginTag.Location = new System.Drawing.Point(48, 20);
			this.textBoxBeginTag.Name = "textBoxBeginTag";
			this.textBoxBeginTag.Size = new System.Drawing.Size(56, 20);
			this.textBoxBeginTag.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.Text = "End:";
			// 
			// textBoxEndTag
			// 
			this.textBoxEndTag.Location = new System.Drawing.Point(144, 20);
			this.textBoxEndTag.Name = "textBoxEndTag";
			this.textBoxEndTag.Size = new System.Drawing.Size(56, 20);
			this.textBoxEndTag.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(208, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.Text = "Escape:";
			// 
			// textBoxEscapeChar
			// 
			this.textBoxEscapeChar.Location = new System.Drawing.Point(256, 20);
			this.textBoxEscapeChar.Name = "textBoxEscapeChar";
			this.textBoxEscapeChar.Size = new System.Drawing.Size(32, 20);
			this.textBoxEscapeChar.TabIndex = 8;
			// 
			// checkBoxMultiLine
			// 
			this.checkBoxMultiLine.Location = new System.Drawing.Point(8, 48);
			this.checkBoxMultiLine.Name = "checkBoxMultiLine";
			this.checkBoxMultiLine.Size = new System.Drawing.Size(96, 20);
			this.checkBoxMultiLine.TabIndex = 9;
			this.checkBoxMultiLine.Text = "Multi-line";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 52);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.Text = "Color group:";
			// 
			// comboBoxTagColorGroup
			// 
			this.comboBoxTagColorGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTagColorGroup.Location = new System.Drawing.Point(184, 48);
			this.comboBoxTagColorGroup.Name = "comboBoxTagColorGroup";
			this.comboBoxTagColorGroup.Size = new System.Drawing.Size(144, 21);
			this.comboBoxTagColorGroup.TabIndex = 10;
			// 
			// buttonAddTag
			// 
			this.buttonAddTag.Location = new System.Drawing.Point(184, 80);
			this.buttonAddTag.Name = "buttonAddTag";
			this.buttonAddTag.Size = new System.Drawing.Size(68, 23);
			this.buttonAddTag.TabIndex = 11;
			this.buttonAddTag.Text = "Add";
			this.buttonAddTag.Click += new System.EventHandler(this.buttonAddTag_Click);
			// 
			// buttonRemoveTag
			// 
			this.buttonRemoveTag.Location = new System.Drawing.Point(260, 80);
			this.buttonRemoveTag.Name = "buttonRemoveTag";
			this.buttonRemoveTag.Size = new System.Drawing.Size(68, 23);
			this.buttonRemoveTag.TabIndex = 12;
			this.buttonRemoveTag.Text = "Remove";
			this.buttonRemoveTag.Click += new System.EventHandler(this.buttonRemoveTag_Click);
			// 
			// programEdit1
			// 
			this.programEdit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.programEdit1.ConfigFile = "*CSHARP.INI";
			this.programEdit1.Location = new System.Drawing.Point(8, 128);
			this.programEdit1.Name = "programEdit1";
			this.programEdit1.Size = new System.Drawing.Size(584, 264);
			this.programEdit1.TabIndex = 13;
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.programEdit1, this.groupBox2, this.groupBox1 });
			this.Name = "Form1";
			this.Text = "ObdaTra DynamicConfig";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

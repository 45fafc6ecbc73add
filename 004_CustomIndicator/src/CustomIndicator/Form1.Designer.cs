namespace CustomIndicator
{
	partial class Form1
	{
		private void InitializeComponent()
		{
			this.programEdit1 = new ObdaTra.ProgramEdit();
			this.SuspendLayout();
			// 
			// programEdit1
			// 
			this.programEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programEdit1.Name = "programEdit1";
			this.programEdit1.TabIndex = 0;
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.programEdit1);
			this.Name = "Form1";
			this.Text = "ObdaTra CustomIndicator";
			this.ResumeLayout(false);
		}
	}
}

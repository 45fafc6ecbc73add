namespace IntelliFunctions
{
	partial class Form1
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.programEdit1 = new ObdaTra.ProgramEdit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Item0"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Item1"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Item2"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Item3"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Item4"));
			// 
			// programEdit1
			// 
			this.programEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programEdit1.Name = "programEdit1";
			this.programEdit1.TabIndex = 0;
			this.programEdit1.IntelliTooltipPopup += new ObdaTra.IntelliTooltipPopupEventHandler(this.programEdit1_IntelliTooltipPopup);
			this.programEdit1.IntelliListPopup += new ObdaTra.IntelliListPopupEventHandler(this.programEdit1_IntelliListPopup);
			this.programEdit1.IntelliPromptPopup += new ObdaTra.IntelliPromptPopupEventHandler(this.programEdit1_IntelliPromptPopup);
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(560, 380);
			this.Controls.Add(this.programEdit1);
			this.Name = "Form1";
			this.Text = "ObdaTra IntelliFunctions";
			this.ResumeLayout(false);
		}
	}
}

namespace CustomLineColor
{
	partial class Form1
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonRed = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonYellow = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonGreen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCyan = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonBlue = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRemove = new System.Windows.Forms.ToolBarButton();
			this.programEdit1 = new ObdaTra.ProgramEdit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Red"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Yellow"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Green"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Cyan"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Blue"));
			this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("Remove"));
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButtonRed, this.toolBarButtonYellow, this.toolBarButtonGreen, this.toolBarButtonCyan, this.toolBarButtonBlue, this.toolBarButtonRemove});
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			this.toolBarButtonRed.ImageIndex = 0;
			this.toolBarButtonRed.ToolTipText = "Red";
			this.toolBarButtonYellow.ImageIndex = 1;
			this.toolBarButtonYellow.ToolTipText = "Yellow";
			this.toolBarButtonGreen.ImageIndex = 2;
			this.toolBarButtonGreen.ToolTipText = "Green";
			this.toolBarButtonCyan.ImageIndex = 3;
			this.toolBarButtonCyan.ToolTipText = "Cyan";
			this.toolBarButtonBlue.ImageIndex = 4;
			this.toolBarButtonBlue.ToolTipText = "Blue";
			this.toolBarButtonRemove.ImageIndex = 5;
			this.toolBarButtonRemove.ToolTipText = "Remove";
			// 
			// programEdit1
			// 
			this.programEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programEdit1.Name = "programEdit1";
			this.programEdit1.TabIndex = 1;
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(600, 420);
			this.Controls.Add(this.programEdit1);
			this.Controls.Add(this.toolBar1);
			this.Name = "Form1";
			this.Text = "ObdaTra CustomLineColor";
			this.ResumeLayout(false);
		}
	}
}

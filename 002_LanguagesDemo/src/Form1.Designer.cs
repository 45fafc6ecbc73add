namespace LanguagesDemo
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.programEdit1 = new ObdaTra.ProgramEdit();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.programEdit2 = new ObdaTra.ProgramEdit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Sample Settings", new System.Windows.Forms.TreeNode[] {
                    new System.Windows.Forms.TreeNode("C#"),
                    new System.Windows.Forms.TreeNode("VB.Net"),
                    new System.Windows.Forms.TreeNode("C/C++"),
                    new System.Windows.Forms.TreeNode("MFC"),
                    new System.Windows.Forms.TreeNode("PL/SQL"),
                    new System.Windows.Forms.TreeNode("VBScript"),
                    new System.Windows.Forms.TreeNode("JScript"),
                    new System.Windows.Forms.TreeNode("IDL"),
                    new System.Windows.Forms.TreeNode("Java"),
                    new System.Windows.Forms.TreeNode("HTML"),
                    new System.Windows.Forms.TreeNode("XML")})});
            this.treeView1.Size = new System.Drawing.Size(136, 473);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(136, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 473);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // programEdit1
            // 
            this.programEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.programEdit1.Name = "programEdit1";
            this.programEdit1.Size = new System.Drawing.Size(553, 200);
            this.programEdit1.TabIndex = 2;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(553, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // programEdit2
            // 
            this.programEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.programEdit2.Name = "programEdit2";
            this.programEdit2.TabIndex = 4;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Controls.Add(this.programEdit2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.programEdit1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView1);
            this.Name = "Form1";
            this.Text = "ObdaTra LanguagesDemo";
            this.ResumeLayout(false);
        }
    }
}

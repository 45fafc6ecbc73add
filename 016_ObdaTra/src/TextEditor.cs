/*
 * Modal string editor. EditValue loads the current value into a TextEditorForm, shows it through
 * the designer's editor service, and returns the edited text on OK or the original value
 * otherwise. The form is a multiline text box with OK and Cancel buttons, and their DialogResult
 * settings close the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;


namespace ObdaTra
{
  public class TextEditor : UITypeEditor
  {
    public TextEditor()
    {
    }

    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider sp, 
       object value)
    {
      // A null value passes through as null, but a value that is not a string makes this cast
      // throw.
      string res = (string) value;
      TextEditorForm editor = new TextEditorForm();
      editor.Text = res;
      IWindowsFormsEditorService svc = (IWindowsFormsEditorService)sp.GetService(
          typeof(IWindowsFormsEditorService)
       );

      if(System.Windows.Forms.DialogResult.OK == svc.ShowDialog(editor))
      {
        res = editor.Text;
      }
      // The form is disposed only after its Text has been read.
      editor.Dispose();
      return res;
    }
  }
  public class TextEditorForm : Form
  {
    // private component
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox1;
    private System.ComponentModel.Container components = null;
    public TextEditorForm()
    {
      // do the initialization stuff
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
        // dispose all the things
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(152, 160);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 24);
      this.buttonCancel.TabIndex = 9;
      this.buttonCancel.Text = "Cancel";
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(64, 160);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 24);
      this.buttonOK.TabIndex = 8;
      this.buttonOK.Text = "OK";
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Top;
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(292, 23);
      this.label1.TabIndex = 10;
      this.label1.Text = "Please input your text below:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(8, 24);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(272, 128);
      this.textBox1.TabIndex = 11;
      this.textBox1.Text = "";
      // 
      // TextEditorForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(292, 192);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.textBox1,
        this.label1,
        this.buttonCancel,
        this.buttonOK
      });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "TextEditorForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      base.Text = "TextEditorForm";
      this.ResumeLayout(false);
    }
    /// <summary>
    /// Hides Form.Text so that this property reads and writes the text box; InitializeComponent
    /// sets the window caption through base.Text instead.
    /// </summary>
    [Category("TextEditorForm"), Description("The text contained in the textbox.")]
    public string Text
    {
      get {
        return this.textBox1.Text;
      }
      set {
        this.textBox1.Text = value;
      }
    }
  }
}

/*
 * Modal string editor for the property grid. EditValue seeds a ConfigEditorForm with the current
 * value, shows it through the designer's editor service, and returns the text box contents only
 * when the dialog ends with OK. The form holds a multiline text box and a Load Built-in button
 * that drops down a menu of language names. Choosing one replaces the text with the matching
 * built-in configuration from ProgramEdit.GetBuiltInConfig.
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
  public class ConfigEditor : UITypeEditor
  {
    public ConfigEditor()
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
      ConfigEditorForm config_editor = new ConfigEditorForm();
      config_editor.Text = res;
      IWindowsFormsEditorService svc = (IWindowsFormsEditorService)sp.GetService(typeof(IWindowsFormsEditorService));

      // Only OK copies the edited text back; Cancel or closing the window returns the original
      // value unchanged.
      if(System.Windows.Forms.DialogResult.OK == svc.ShowDialog(config_editor))
      {
        res = config_editor.Text;
      }
      // Disposed only after Text has been read, because Text reads the form's text box.
      config_editor.Dispose(); // dispose 
      return res;
    }
  } // end of ConfigEditor

/** 
 * Interface of Configure File Editor
 */

  public class ConfigEditorForm : Form
  {
    // Declare controls and variable.
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Button buttonLoad;
    /// <summary>
    /// Shown directly below buttonLoad, at the button's height, when that button is clicked.
    /// </summary>
    private ContextMenu cmLoadSample;
    private System.Windows.Forms.MenuItem CSHARP;
    private System.Windows.Forms.MenuItem VB_NET;
    private System.Windows.Forms.MenuItem VC__;
    private System.Windows.Forms.MenuItem CC__;
    private System.Windows.Forms.MenuItem PL_SQL;
    private System.Windows.Forms.MenuItem VBScript;
    private System.Windows.Forms.MenuItem JScript;
    private System.Windows.Forms.MenuItem IDL;
    private System.Windows.Forms.MenuItem JAVA;
    private System.Windows.Forms.MenuItem HTML;
    private System.Windows.Forms.MenuItem XML;
    private System.ComponentModel.Container components = null;
    public ConfigEditorForm()
    {
      InitializeComponent(); // do the initialize thing
    }
    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    // Initialize the form here
    private void InitializeComponent()
    {
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.buttonLoad = new System.Windows.Forms.Button();
      this.cmLoadSample = new System.Windows.Forms.ContextMenu();
      this.CSHARP = new System.Windows.Forms.MenuItem();
      this.VB_NET = new System.Windows.Forms.MenuItem();
      this.VC__ = new System.Windows.Forms.MenuItem();
      this.CC__ = new System.Windows.Forms.MenuItem();
      this.PL_SQL = new System.Windows.Forms.MenuItem();
      this.VBScript = new System.Windows.Forms.MenuItem();
      this.JScript = new System.Windows.Forms.MenuItem();
      this.IDL = new System.Windows.Forms.MenuItem();
      this.JAVA = new System.Windows.Forms.MenuItem();
      this.HTML = new System.Windows.Forms.MenuItem();
      this.XML = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = DialogResult.Cancel; // cancel on dialog?
      this.buttonCancel.Location = new System.Drawing.Point(288, 248);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(80, 24);
      this.buttonCancel.TabIndex = 4;
      this.buttonCancel.Text = "Cancel";
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = DialogResult.OK; // Yes, we say OK
      this.buttonOK.Location = new System.Drawing.Point(200, 248);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(80, 24);
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Top;
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(474, 23);
      this.label1.TabIndex = 0;
      this.label1.Text = "Please input your settings below:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(8, 24);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(456, 216);
      this.textBox1.TabIndex = 1;
      this.textBox1.Text = "";
      // 
      // button1
      // 
      this.buttonLoad.Location = new System.Drawing.Point(112, 248);
      this.buttonLoad.Name = "button1";
      this.buttonLoad.Size = new System.Drawing.Size(80, 24);
      this.buttonLoad.TabIndex = 5;
      this.buttonLoad.Text = "Load Built-in";
      this.buttonLoad.Click += new EventHandler(
        (object sender, System.EventArgs e) => {this.cmLoadSample.Show(this.buttonLoad, new Point(0, this.buttonLoad.Height));}
      );
      this.cmLoadSample.MenuItems.AddRange(
          new System.Windows.Forms.MenuItem[] 
          {
            this.CSHARP,
            this.VB_NET,
            this.VC__,
            this.CC__,
            this.PL_SQL,
            this.VBScript,
            this.JScript,
            this.IDL,
            this.JAVA,
            this.HTML,
            this.XML
          });
      // 
      // Sample Loaded Menu
      // 
      this.CSHARP.Index = 0;
      this.CSHARP.Text = "C#";
      this.CSHARP.Click += new EventHandler(this.cmLoadSampleClick);
      this.VB_NET.Index = 1;
      this.VB_NET.Text = "VB.NET";
      this.VB_NET.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.VC__.Index = 2;
      this.VC__.Text = "VC++";
      this.VC__.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.CC__.Index = 3;
      this.CC__.Text = "C/C++";
      this.CC__.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.PL_SQL.Index = 4;
      this.PL_SQL.Text = "PL/SQL";
      this.PL_SQL.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.VBScript.Index = 5;
      this.VBScript.Text = "VBScript";
      this.VBScript.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.JScript.Index = 6;
      this.JScript.Text = "JScript";
      this.JScript.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.IDL.Index = 7;
      this.IDL.Text = "IDL";
      this.IDL.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.JAVA.Index = 8;
      this.JAVA.Text = "Java";
      this.JAVA.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.HTML.Index = 9;
      this.HTML.Text = "HTML";
      this.HTML.Click += new System.EventHandler(this.cmLoadSampleClick);
      this.XML.Index = 10;
      this.XML.Text = "XML";
      this.XML.Click += new System.EventHandler(this.cmLoadSampleClick);
      // 
      // ConfigEditorForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(474, 280);
      this.Controls.AddRange(new System.Windows.Forms.Control[]{
       this.buttonLoad,
       this.textBox1,
       this.label1,
       this.buttonCancel,
       this.buttonOK
      });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "ConfigEditorForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      base.Text = "ConfigEditorForm";
      this.ResumeLayout(false);
    } // end of initialization

    /// <summary>
    /// Dispatches on the caption of the clicked menu item, so each case must match a Text set in
    /// InitializeComponent. For example, "VC++" loads MFC.INI and "VB.NET" loads VB.INI. A caption
    /// with no case leaves the text box as it was.
    /// </summary>
    private void cmLoadSampleClick(object sender, EventArgs e)
    {
      string res = ((System.Windows.Forms.MenuItem) sender).Text;
      switch(res) {
      case "C#":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("CSHARP.INI");
        break;
      case "VB.NET":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("VB.INI");
        break;
      case "VC++":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("MFC.INI");
        break;
      case "C/C++":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("CPP.INI");
        break;
      case "PL/SQL":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("PLSQL.INI");
        break;
      case "VBScript":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("VBSCRIPT.INI");
        break;
      case "JScript":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("JSCRIPT.INI");
        break;
      case "IDL":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("IDL.INI");
        break;
      case "Java":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("JAVA.INI");
        break;
      case "HTML":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("HTML.INI");
        break;
      case "XML":
        textBox1.Text = ProgramEdit.GetBuiltInConfig("XML.INI");
        break;   
      }
    }

    /// <summary>
    /// Hides Form.Text, so through a ConfigEditorForm reference it reads and writes the text box.
    /// InitializeComponent sets the window caption through base.Text instead.
    /// </summary>
    [Category("ConfigEditorForm"), Description("The text contained in the textbox.")]
    public string Text
    {
      // get/set text value
      get {
        return this.textBox1.Text;
      }
      set {
        this.textBox1.Text = value;
      }
    }
  }
}

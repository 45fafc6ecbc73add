/*
 * Builds a window where a tree of language names drives two ObdaTra.ProgramEdit editors. Picking a
 * language node opens that language's .ini file in programEdit1. It then makes the same .ini the
 * ConfigFile of programEdit2 and loads a sample source file there. Picking "Sample Settings"
 * closes both editors.
 */
using System;
using System.Windows.Forms;

namespace LanguagesDemo
{
    public partial class Form1 : Form
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Editor that shows the selected language's .ini file itself as its content.
        /// </summary>
        private ObdaTra.ProgramEdit programEdit1;
        private System.Windows.Forms.Splitter splitter2;
        /// <summary>
        /// Editor that shows the sample source file, using the same .ini assigned as its
        /// ConfigFile.
        /// </summary>
        private ObdaTra.ProgramEdit programEdit2;
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which assigns treeView1, so the tree exists and
            // every node shows expanded at startup.
            treeView1.ExpandAll();
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer-managed components were added, and managed
            // resources are released only on an explicit dispose.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's display text is compared exactly and case-sensitively. Text with no
            // matching case falls through and leaves both editors unchanged.
            switch (e.Node.Text)
            {
                case "Sample Settings":
                    programEdit1.Close();
                    programEdit2.Close();
                    break;
                case "C#":
                    programEdit1.LoadFile("CSharp.ini");
                    // The ConfigFile is assigned before LoadFile, so the sample opens with the
                    // matching language's .ini already set. The same order holds in every language
                    // case below.
                    programEdit2.ConfigFile = "CSharp.ini";
                    programEdit2.LoadFile("Code.cs");
                    break;
                case "VB.Net":
                    programEdit1.LoadFile("VB.ini");
                    programEdit2.ConfigFile = "VB.ini";
                    programEdit2.LoadFile("Code.vb");
                    break;
                case "C/C++":
                    programEdit1.LoadFile("CPP.ini");
                    programEdit2.ConfigFile = "CPP.ini";
                    programEdit2.LoadFile("Code.cpp");
                    break;
                case "MFC":
                    programEdit1.LoadFile("MFC.ini");
                    programEdit2.ConfigFile = "MFC.ini";
                    programEdit2.LoadFile("CodeMFC.cpp");
                    break;
                case "PL/SQL":
                    programEdit1.LoadFile("PLSQL.ini");
                    programEdit2.ConfigFile = "PLSQL.ini";
                    programEdit2.LoadFile("Code.sql");
                    break;
                case "VBScript":
                    programEdit1.LoadFile("VBScript.ini");
                    programEdit2.ConfigFile = "VBScript.ini";
                    programEdit2.LoadFile("Code.vbs");
                    break;
                case "JScript":
                    programEdit1.LoadFile("JScript.ini");
                    programEdit2.ConfigFile = "JScript.ini";
                    programEdit2.LoadFile("Code.js");
                    break;
                case "IDL":
                    programEdit1.LoadFile("IDL.ini");
                    programEdit2.ConfigFile = "IDL.ini";
                    programEdit2.LoadFile("Code.IDL");
                    break;
                case "Java":
                    programEdit1.LoadFile("Java.ini");
                    programEdit2.ConfigFile = "Java.ini";
                    programEdit2.LoadFile("Code.java");
                    break;
                case "HTML":
                    programEdit1.LoadFile("HTML.ini");
                    programEdit2.ConfigFile = "HTML.ini";
                    programEdit2.LoadFile("Code.htm");
                    break;
                case "XML":
                    programEdit1.LoadFile("XML.ini");
                    programEdit2.ConfigFile = "XML.ini";
                    programEdit2.LoadFile("Code.xml");
                    break;
            }
        }

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until the form is closed.
            Application.Run(new Form1());
        }
    }
}

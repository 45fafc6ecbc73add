/*
 * Opens one 480 by 360 window whose only content is a ProgramEdit filling it, then runs the
 * message loop.
 */
using System.Windows.Forms;
using System.Drawing;
using ObdaTra;

public class Form1 : Form {
    internal virtual ProgramEdit MyEdit { get; set; }

    public Form1() {
        MyEdit = new ProgramEdit();
        MyEdit.Dock = DockStyle.Fill;
        this.Text = "MyEdit";
        this.Size = new Size(480, 360);
        this.Controls.Add(MyEdit);
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [System.STAThread]
    public static void Main() {
        Application.Run(new Form1());
    }
}

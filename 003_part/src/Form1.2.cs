using System;
using System.Drawing;
using System.Windows.Forms;

using ObdaTra;


class Form1 : Form
{
  private ProgramEdit MyEdit ;

  private Form1()
  {
    MyEdit           = new ProgramEdit();
    // Fill docking makes the editor track the window size, covering the whole client area on
    // resize.
    MyEdit.Dock      = DockStyle.Fill;

    Text             = "MyEdit";
    Size             = new Size(480, 360);

    Controls.Add(MyEdit);
  }

  /// <summary>
  /// Run blocks until this form closes, then Main returns and the process ends.
  /// </summary>
  public static void Main(String[] args) => Application.Run(new Form1());
}

/*
 * Builds one window that lays out a set of the library's controls in a flow panel and runs it as
 * the application's main form. Each of the two buttons with a TextBox property gets its own plain
 * TextBox, added just before it, while the matching text-box controls stand alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdaTra;

namespace Example
{
    /// <summary>
    /// One form hosting each public control of the library that no demo shows.
    /// </summary>
    public class ExampleForm : Form
    {
        public ExampleForm()
        {
            Text = "ObdaTra example";
            ClientSize = new Size(760, 680);
            // Filled and flowing, the panel places each control after the one before it, so no
            // control needs coordinates.
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            DigitalClock clock = new DigitalClock();
            clock.Size = new Size(220, 60);
            panel.Controls.Add(clock);
            panel.Controls.Add(new ColorCustomPicker());
            TextBox target = new TextBox();
            NumericKeyPadButton keyPadButton = new NumericKeyPadButton();
            keyPadButton.TextBox = target;
            panel.Controls.Add(target);
            panel.Controls.Add(keyPadButton);
            panel.Controls.Add(new NumericKeyPadTextBox());
            TextBox keyboardTarget = new TextBox();
            KeyboardButton keyboardButton = new KeyboardButton();
            keyboardButton.TextBox = keyboardTarget;
            panel.Controls.Add(keyboardTarget);
            panel.Controls.Add(keyboardButton);
            panel.Controls.Add(new KeyboardTextBox());
            panel.Controls.Add(new DirectionPickerButton());
            FontPickerButton fontButton = new FontPickerButton();
            fontButton.Text = "Font...";
            panel.Controls.Add(fontButton);
            panel.Controls.Add(new FontPicker());
            Controls.Add(panel);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before the first control is created, so this call
            // comes before the form's constructor runs.
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}

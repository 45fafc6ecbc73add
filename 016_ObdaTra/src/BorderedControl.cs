/*
 * A Control subclass that holds header, footer and caption text, a line/column/character position,
 * and a border colour and style, and turns the border style into a pixel width. The header, footer
 * and border-style setters, and ConfigChangedHandler, share the m_bConfigChanged flag and set it
 * whenever the configuration changes. Only the border-style setter also asks the control to
 * repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdaTra {
    class BorderedControl : System.Windows.Forms.Control {

    string shortcutFile;
    string projectFile;
    string lastFile;
    int ln;
    int col;
    int ch;
    string headerText;
    string footerText;
    string captionText;
    /// <summary>
    /// Set to true by the header, footer and border-style setters and by ConfigChangedHandler.
    /// </summary>
    bool m_bConfigChanged;
    System.Drawing.Color borderColor;
    System.Windows.Forms.BorderStyle borderStyle;

        #region Event Handlers
        private void ConfigChangedHandler(object sender, System.EventArgs e)
        {
            m_bConfigChanged = true;
        }	// ConfigChangedHandler

        #endregion Event Handlers


        public string FooterText
        {
            get
            {
                return footerText;
            }
            set
            {
                // The value is compared first, so assigning the same text leaves m_bConfigChanged
                // as it was.
                if (footerText != value)
                {
                    footerText = value;
                    m_bConfigChanged = true;
                }
            }	// set
        }

        public string HeaderText
        {
            get
            {
                return headerText;
            }
            set
            {
                if (headerText != value)
                {
                    headerText = value;
                    m_bConfigChanged = true;
                }
            }	// set
        }

        /// <summary>
        /// Line, Column and Character store whatever is assigned, with no range check and no change
        /// flag.
        /// </summary>
        public int Line
        {
            get
            {
                return ln;
            }
            set
            {
                ln = value;
            }
        }

        public int Column
        {
            get
            {
                return col;
            }
            set
            {
                col = value;
            }
        }

        public int Character
        {
            get
            {
                return ch;
            }
            set
            {
                ch = value;
            }
        }

        public System.Drawing.Color BorderColor
        {
            get 
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                // Only a real change sets the flag and calls Invalidate, so the control repaints
                // with the new border, while BorderColor just stores its value.
                if (borderStyle != value)
                {
                    borderStyle = value;
                    m_bConfigChanged = true;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Border thickness in pixels: 1 for FixedSingle, the system 3D border width for Fixed3D,
        /// and 0 for None or any other style.
        /// </summary>
        internal int BorderWidth
        {
            get
            {
                int iSize = 0;
                if (borderStyle == BorderStyle.FixedSingle)
                {
                    iSize = 1;
                }
                else if (borderStyle == BorderStyle.Fixed3D)
                {
                    iSize = SystemInformation.Border3DSize.Width;
                }                
                return iSize;
            }
        }
    }
}

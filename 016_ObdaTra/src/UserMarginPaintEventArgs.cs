/*
 * Paint data for a user margin, adding a line number to the graphics and clip rectangle passed to
 * PaintEventArgs.
 */
namespace ObdaTra
{using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Description of UserMarginPaintEventArgs.
/// </summary>
public class UserMarginPaintEventArgs : PaintEventArgs
{
	int line;
	
	public UserMarginPaintEventArgs(Graphics g, Rectangle clipRect, int line)
        : base(g, clipRect)
	{
		this.line = line;
	}

	public int Line {
	  	get { return line; }
	  	set { line = value; }
	}
}}

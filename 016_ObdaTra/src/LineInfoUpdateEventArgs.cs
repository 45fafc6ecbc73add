/*
 * Event data for a line-info update, holding a line number and a Handled flag.
 */
namespace ObdaTra
{using System;
using System.Windows.Forms;

/// <summary>
/// Description of LineInfoUpdateEventArgs.
/// </summary>
public class LineInfoUpdateEventArgs : EventArgs
{
	int line;
	/// <summary>
	/// Starts false and changes only through the Handled setter.
	/// </summary>
	bool bHandled = false;
	
	public LineInfoUpdateEventArgs(int line)
	{
		this.line = line;
	}

	public int Line {
	  	get { return line; }
	  	set { line = value; }
	}

	public bool Handled {
	  	get { return bHandled; }
	  	set { bHandled = value; }
	}
}}

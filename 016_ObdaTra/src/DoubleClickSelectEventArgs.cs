/*
 * Event data for a double-click selection: a location plus a range that stays null until set.
 */
namespace ObdaTra
{using System;
using System.Windows.Forms;

/// <summary>
/// Description of DoubleClickSelectEventArgs.
/// </summary>
public class DoubleClickSelectEventArgs : EventArgs
{
	TextLocation location;
	TextLocationRange locationRange = null;

	public DoubleClickSelectEventArgs(TextLocation location)
	{
		// Built from the argument rather than storing the caller's object.
		this.location = new TextLocation(location);
	}
	
	public TextLocationRange LocationRange {
	  	get { return locationRange; }
	  	set { locationRange = value; }
	}

	public TextLocation Location {
	  	get { return location; }
	  	set { location = value; }
	}
}}

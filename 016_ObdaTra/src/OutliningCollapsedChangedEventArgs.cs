/*
 * Event data for an outlining region whose collapsed state changed, holding the region's range and
 * a collapsed flag.
 */
namespace ObdaTra
{using System;
using System.Windows.Forms;

/// <summary>
/// Description of OutliningCollapsedChangedEventArgs.
/// </summary>
public class OutliningCollapsedChangedEventArgs : EventArgs
{
	TextLocationRange locationRange;
	bool bIsCollapsed;
	
	public OutliningCollapsedChangedEventArgs(TextLocationRange locationRange, bool bIsCollapsed)
	{
		// A new TextLocationRange is built from the argument, unlike the setter, which stores the
		// value it receives.
		this.locationRange = new TextLocationRange(locationRange);
		this.bIsCollapsed = bIsCollapsed;
	}

	public TextLocationRange LocationRange {
	  	get { return locationRange; }
	  	set { locationRange = value; }
	}

	public bool IsCollapsed {
	  	get { return bIsCollapsed; }
	  	set { bIsCollapsed = value; }
	}
}}

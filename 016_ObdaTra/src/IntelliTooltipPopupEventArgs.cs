/*
 * Event data for a tooltip popup, carrying an item name and location given at construction.
 */
namespace ObdaTra
{using System;
using System.Windows.Forms;

/// <summary>
/// Description of IntelliTooltipPopupEventArgs.
/// </summary>
public class IntelliTooltipPopupEventArgs : EventArgs
{
	string itemName;
        TextLocation location;
        /// <summary>
        /// Not set by the constructor, so ItemTooltip reads null until a setter call assigns text.
        /// </summary>
        string toolTip;
	
	public IntelliTooltipPopupEventArgs(string itemName, TextLocation location)
	{
		this.itemName = itemName;
                this.location = location;
	}
	
	public string ItemName {
	  	get { return itemName; }
	  	set { itemName = value; }
	}

	public TextLocation Location {
	  	get { return location; }
	  	set { location = value; }
	}

	public string ItemTooltip {
	  	get { return toolTip; }
	  	set { toolTip = value; }
	}
}}

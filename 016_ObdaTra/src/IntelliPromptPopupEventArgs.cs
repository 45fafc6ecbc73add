/*
 * Event data for a prompt popup, carrying an item name and location from the constructor and a
 * prompt list that is null until assigned.
 */
namespace ObdaTra
{using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Description of IntelliPromptPopupEventArgs.
/// </summary>
public class IntelliPromptPopupEventArgs : EventArgs
{
	string itemName;
        TextLocation location;

    	/// <summary>
    	/// An untyped ArrayList, so element types are not checked here.
    	/// </summary>
    	ArrayList prompts = null;

	public IntelliPromptPopupEventArgs(string itemName, TextLocation location)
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

	public ArrayList Prompts {
	  	get { return prompts; }
	  	set { prompts = value; }
	}
}}

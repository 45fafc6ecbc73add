/*
 * Event data for a list popup. The constructor fixes a trigger string, an item name and a
 * location. The choices, image indexes, image list and font start null, and the page size starts
 * at -1, until something assigns them through the setters.
 */
namespace ObdaTra
{using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Description of IntelliListPopupEventArgs.
/// </summary>
public class IntelliListPopupEventArgs : EventArgs
{
	string contextChoiceChar;
	string itemName;
    	TextLocation location;

    	/// <summary>
    	/// Choices and ImageIndexes are untyped ArrayLists, so nothing here checks their element
    	/// types or that both have the same count.
    	/// </summary>
    	ArrayList choices = null;
    	ArrayList imageIndexes = null;
    	ImageList imageList = null;
    	Font itemFont = null;

    	int itemsPerPage = -1;

	public IntelliListPopupEventArgs(string contextChoiceChar, string itemName, TextLocation location)
	{
		this.contextChoiceChar = contextChoiceChar;
		this.itemName = itemName;
                this.location = location;
	}
	
	public string IntelliListChar {
	  	get { return contextChoiceChar; }
	  	set { contextChoiceChar = value; }
	}

	public string ItemName {
	  	get { return itemName; }
	  	set { itemName = value; }
	}

	public TextLocation Location {
	  	get { return location; }
	  	set { location = value; }
	}

	public ArrayList Choices {
	  	get { return choices; }
	  	set { choices = value; }
	}
	
	public ArrayList ImageIndexes {
	  	get { return imageIndexes; }
	  	set { imageIndexes  = value; }
	}
	
	public ImageList ItemImageList {
	  	get { return imageList; }
	  	set { imageList  = value; }
	}
	
	public Font ItemFont {
	  	get { return itemFont; }
	  	set { itemFont  = value; }
	}
	
	public int ItemsPerPage {
	  	get { return itemsPerPage; }
	  	set { itemsPerPage  = value; }
	}

}}

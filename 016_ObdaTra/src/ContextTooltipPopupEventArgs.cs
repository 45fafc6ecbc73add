/*
 * Carries an item name and character index to tooltip-popup handlers. ItemTooltip is not set by
 * the constructor and stays null until a handler assigns the tooltip text.
 */
using System;

namespace ObdaTra
{
	public class ContextTooltipPopupEventArgs : EventArgs
	{
		public ContextTooltipPopupEventArgs(string itemName, int charIndex)
		{
			this.itemName = itemName;
			this.charIndex = charIndex;
		}

		public string ItemName
		{
			get{return this.itemName;}
			set{this.itemName = value;}
		}

		public int CharIndex
		{
			get{return this.charIndex;}
			set{this.charIndex = value;}
		}

		public string ItemTooltip
		{
			get{return this.itemTooltip;}
			set{this.itemTooltip = value;}
		}

		private string itemName;
		private int charIndex;
		private string itemTooltip;
	}
}

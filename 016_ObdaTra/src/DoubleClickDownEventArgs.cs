/*
 * Event data for a double-click at a character index. CharRange starts null, and a handler may set
 * the character range that applies.
 */
using System;

namespace ObdaTra
{
	public class DoubleClickDownEventArgs : EventArgs
	{
		public DoubleClickDownEventArgs(int charIndex)
		{
			this.charIndex = charIndex;			
		}

		public CharRange CharRange
		{
			get{return this.charIndexRange;}
			set{this.charIndexRange = value;}
		}

		public int CharIndex
		{
			get{return this.charIndex;}
			set{this.charIndex = value;}
		}

		private int charIndex;
		private CharRange charIndexRange = null;
	}
}

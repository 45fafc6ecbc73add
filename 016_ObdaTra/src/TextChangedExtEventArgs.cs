/*
 * Describes a text change to handlers: the text involved, the affected character range, and
 * whether the change was an insertion. The constructor sets all three, and each stays writable
 * afterwards.
 */
using System;

namespace ObdaTra
{
	public class TextChangedExtEventArgs : EventArgs
	{
		public TextChangedExtEventArgs(string text, CharRange charIndexRange, bool bIsInsertion)
		{
			this.text = text;
			this.charIndexRange = charIndexRange;
			this.bIsInsertion = bIsInsertion;
		}

		public string Text
		{
			get{return this.text;}
			set{this.text = value;}
		}

		public CharRange CharRange
		{
			get{return this.charIndexRange;}
			set{this.charIndexRange = value;}
		}

		public bool IsInsertion
		{
			get{return this.bIsInsertion;}
			set{this.bIsInsertion = value;}
		}

		private string text;
		private CharRange charIndexRange;
		private bool bIsInsertion;
	}
}

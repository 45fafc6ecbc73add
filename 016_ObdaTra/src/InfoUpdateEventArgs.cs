/*
 * Event data whose only state is a Handled flag, false until a handler sets it.
 */
using System;

namespace ObdaTra
{
	public class InfoUpdateEventArgs : EventArgs
	{
		private bool handled = false;

		public InfoUpdateEventArgs()
		{
			
		}

		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}
	}
}

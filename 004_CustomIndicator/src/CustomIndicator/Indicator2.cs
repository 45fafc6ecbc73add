using System;
using System.Drawing;
using System.Windows.Forms;
using ObdaTra;

namespace CustomIndicator
{
	/// <summary>
	/// This Indicator is a class which is derived from the base ObdaTra Indicator
	/// class and is a basic Indicator which is loaded from a bitmap rather than programmed.
	/// </summary>
	public class Indicator2 : Indicator
	{
		// Our bitmap which is loaded.
		private Bitmap ind2 = null;

		/// <summary>
		/// The bitmap is read from the embedded resource "Indicator2.bmp" next to this type's
		/// namespace, so the resource must be embedded under that name.
		/// </summary>
		public Indicator2()
		{
			// Embed/load our image.
			ind2 = new Bitmap(GetType(), "Indicator2.bmp");
		}

		/// <summary>
		/// This name must stay different from "Indicator 1", because Form1 picks the indicator type
		/// by this string alone.
		/// </summary>
		public override string GetName()
		{
			// return our unique name. If you want to delete/remove a specific Indicator
			// that is the name you would pass into ProgramEdit.RemoveIndicator.
			return "Indicator 2";
		}

		/// <summary>
		/// Display order 3, one higher than Indicator1's 2.
		/// </summary>
		public override int GetDisplayingOrder()
		{
			// We do not return a higher precedence!  See documentation: Extending ProgramEdit ->
			// Create an Indicator.
			return 3;
		}

		public override void Draw(Graphics g, Rectangle rect, Color foreColor, Color backColor)
		{
			// rect is the rectangle in which we can draw our indicator in. Try and keep the indicator
			// within this rectangle at all times and don't assume the rectangle is perfectly square.

			int size = Math.Min(rect.Width - 1, rect.Height);
			Rectangle newRect = new Rectangle(rect.Left + (rect.Width - 1 - size) / 2, rect.Top, size, size);

			g.DrawImage(ind2, newRect);
		}
	}
}

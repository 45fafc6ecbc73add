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
	public class Indicator1 : Indicator
	{
		// Our bitmap which is loaded.
		private Bitmap ind1 = null;

		/// <summary>
		/// The bitmap is read from the embedded resource "Indicator1.bmp" next to this type's
		/// namespace, so the resource must be embedded under that name.
		/// </summary>
		public Indicator1()
		{
			// Embed/load our image.
			ind1 = new Bitmap(GetType(), "Indicator1.bmp");
		}

		/// <summary>
		/// This name is the key used by every AddIndicator, RemoveIndicator and navigation call in
		/// Form1.
		/// </summary>
		public override string GetName()
		{
			// return our unique name. If you want to delete/remove a specific Indicator
			// that is the name you would pass into ProgramEdit.RemoveIndicator.
			return "Indicator 1";
		}
		/// <summary>
		/// Display order 2, one lower than Indicator2's 3.
		/// </summary>
		public override int GetDisplayingOrder()
		{
			// SEE DOCUMENTATION ON USING DISPLAY ORDER!!
			return 2;
		}
		public override void Draw(Graphics g, Rectangle rect, Color foreColor, Color backColor)
		{
			// rect is the rectangle in which we can draw our indicator in. Try and keep the indicator
			// within this rectangle at all times and don't assume the rectangle is perfectly square.

			int size = Math.Min(rect.Width - 1, rect.Height);
			Rectangle newRect = new Rectangle(rect.Left + (rect.Width - 1 - size) / 2, rect.Top, size, size);

			g.DrawImage(ind1, newRect);
		}
	}
}

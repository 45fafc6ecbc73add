using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra {

	/// <summary>
	/// Keyboard's mouse-move handler, key layout and painting.
	/// </summary>
	public partial class Keyboard {

		/// <summary>
		/// Widths of the keys in quarter key units, row by row; each row is 60 quarters wide.
		/// Back, Tab, \, Caps, Enter and the Shifts are wider, and Space stands in the middle of
		/// the last row.
		/// </summary>
		private static readonly int[][] RowWidths = {
			new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 8 },
			new int[] { 6, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 6 },
			new int[] { 7, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 9 },
			new int[] { 9, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 11 },
			new int[] { 36 } };

		private void Keyboard_MouseOver(object sender, MouseEventArgs e) {
			if (useMouse) {
				int tmpButton = GetButton(e.X, e.Y);
				if (tmpButton != -1 && tmpButton != button) {
					Button = tmpButton;
				}//if
			}//if
		} // Keyboard_MouseOver()

		/// <summary>
		/// The rectangle of a key inside the display rectangle, buttonGap apart from its
		/// neighbours and from the border.
		/// </summary>
		private Rectangle GetButtonRectangle(int but) {
			Rectangle r = DisplayRectangle;
			r.Inflate(-buttonGap, -buttonGap);
			int index = 0;
			for (int row = 0; row < RowWidths.Length; row++) {
				int start = row == 4 ? 12 : 0;
				for (int k = 0; k < RowWidths[row].Length; k++, index++) {
					if (index == but) {
						int left = r.X + start * (r.Width + buttonGap) / 60;
						int right = r.X + (start + RowWidths[row][k]) * (r.Width + buttonGap) / 60 - buttonGap;
						int top = r.Y + row * (r.Height + buttonGap) / 5;
						int bottom = r.Y + (row + 1) * (r.Height + buttonGap) / 5 - buttonGap;
						return new Rectangle(left, top, right - left, bottom - top);
					}//if
					start += RowWidths[row][k];
				}//for
			}//for
			return Rectangle.Empty;
		} // GetButtonRectangle()

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
			if (fontAutoSize && !fontNeedResize) {
				fontNeedResize = true;
				Rectangle key = GetButtonRectangle(1);
				float size = Math.Max(1f, (key.Height - 4) * 0.5f * 72f / pe.Graphics.DpiY);
				// The one-letter keys are the narrowest, so their width bounds the size too.
				size = Math.Min(size, Math.Max(1f, (key.Width - 4) * 0.6f * 72f / pe.Graphics.DpiX));
				Font = new Font(Font.FontFamily, size, Font.Style);
			}//if
			for (int i = ButtonFirst; i <= ButtonLast; i++) {
				DrawButton(pe, i);
			}//for
		} // OnPaint()
	}
}

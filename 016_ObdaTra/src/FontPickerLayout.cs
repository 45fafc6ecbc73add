using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// Lays out the font dialog shared by FontPicker and FontPickerPopup for its Show* options:
	/// the font, style and size lists on top; effects, script and colour below them; then the
	/// sample and the buttons. Gives the client size the shown parts need.
	/// </summary>
	internal static class FontPickerLayout
	{
		internal static Size Arrange( Control[] styleAndSize, Control effects, Control[] script, Control[] color, Control sample,
			Button ok, Button apply, Button cancel, bool fontOnly, bool showEffects, bool showScript, bool showColor,
			bool showSample, bool showButtons, bool showApply )
		{
			foreach( Control c in styleAndSize )
				c.Visible = !fontOnly;
			if( fontOnly )
			{
				foreach( Control c in new Control[] { effects, sample, ok, apply, cancel } )
					c.Visible = false;
				foreach( Control c in script ) c.Visible = false;
				foreach( Control c in color ) c.Visible = false;
				return new Size( 162, 144 );
			}
			effects.Visible = showEffects;
			foreach( Control c in script ) c.Visible = showScript;
			foreach( Control c in color ) c.Visible = showColor;
			int y = showEffects || showScript || showColor ? 231 : 146;
			sample.Visible = showSample;
			if( showSample )
			{
				sample.Top = y;
				y += 63;
			}
			ok.Visible = cancel.Visible = showButtons;
			apply.Visible = showButtons && showApply;
			if( showButtons )
			{
				ok.Top = apply.Top = cancel.Top = y;
				y += 30;
			}
			return new Size( 312, y );
		}
	}
}

/*
 * Declares a control that cannot take focus, and event data describing a content change as text, a
 * location range and whether the change was an insertion.
 */
namespace ObdaTra
{using System;
using System.Drawing;
using System.Windows.Forms;

internal class NonSelectableControl: Control
{
  #region Constructors

  internal NonSelectableControl() {
    // The control must not be able to receive focus
    SetStyle(ControlStyles.Selectable, false);
    // Paints with the system's standard control background color.
    this.BackColor = System.Drawing.SystemColors.Control;
  }
  #endregion
}}


namespace ObdaTra
{using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Description of ContentChangedEventArgs.
/// </summary>
public class ContentChangedEventArgs : EventArgs
{

	/// <summary>
	/// All three values are stored as passed, with no null checks or copying of the range.
	/// </summary>
	private string text;
	private TextLocationRange locationRange;
	private bool bIsInsertion;
	
	public ContentChangedEventArgs(string text, TextLocationRange locationRange, bool bIsInsertion)
	{
	        this.text = text;
		this.locationRange = locationRange;
		this.bIsInsertion = bIsInsertion;
	}
	
	public string Text {
	  	get { return text; }
	  	set { text = value; }
	}

	public TextLocationRange LocationRange {
	  	get { return locationRange; }
	  	set { locationRange = value; }
	}
	
	public bool IsInsertion {
	  	get { return bIsInsertion; }
	  	set { bIsInsertion = value; }
	}	
}}

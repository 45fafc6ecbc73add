using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


namespace ObdaTra
{
	/// <summary>
	/// LabelPro Control:
	/// Combines the Label and Line controls with a tooltip.
	/// Provides the ability to show the Control with multiple fore and back colors
	/// You can also specify a border style.
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( Win32Methods ), "Resources.LabelPro.bmp" )]
	[ToolboxItem( true )]
	public class LabelPro : Control
	{
		// Fields
		Orientation m_orientation = Orientation.Horizontal;
		ContentAlignment m_labelAlignment = ContentAlignment.TopLeft;
		BevelLineStyle m_bevelLineStyle = BevelLineStyle.None;
		int m_numberOfBevelLines = 1;
		int m_endMargin = 2;
		int m_lineGap = 1;
		BorderStyleEx m_borderStyle = BorderStyleEx.None;
		BorderSide m_borderSide = BorderSide.All;
	
		// Color Support
		Rectangle m_rectangle = Rectangle.Empty;
		/// <summary>
		/// Colour used only for the border drawn in OnPaintBackground.
		/// </summary>
		Color m_borderLineColor = Color.Black;
		ColorStyle m_foreColorDrawingMode = ColorStyle.Solid;
		Color m_foreColor2 = SystemColors.ControlText;
		ColorStyle m_backColorDrawingMode = ColorStyle.Solid;
		Color m_backColor2 = SystemColors.Control;

		/// <summary>
		/// Stays null until ToolTipText is first set.
		/// </summary>
		ToolTip tp = null;
		/// <summary>
		/// The last text handed to the tooltip. Setters compare against it to skip unchanged
		/// values.
		/// </summary>
		string toolTipText = string.Empty;
	
		/// <summary>
		/// CTOR
		/// </summary>
		public LabelPro()
			: base()
		{
			// Set the styles of the control
			SetStyle( ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true );
			// The control cannot be selected and does not take a tab stop, so keyboard focus
			// passes over it like an ordinary label.
			SetStyle( ControlStyles.Selectable, false );
			// This goes through the hidden TabStop property, which forwards to the base TabStop.
			this.TabStop = false;;
		}


		public override String ToString()
		{
			// The text is added so that instances can be told apart in debugger and designer
			// lists.
			return "ObdaTra.LabelPro, Text: " + this.Text;
		}

		/// <summary>
		/// Sets or Gets the text of the object.
		/// </summary>
		[
			Description( "The text in the control." ),
			Browsable( true ),
			Category( "Appearance" ),
			DefaultValue( "" )
		]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Each setter compares before assigning, so a repaint happens only when the value
				// really changes.
				if( base.Text != value )
				{
					base.Text = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or returns the position of the text position.
		/// </summary>
		[
			Description( "The position of the text in the control." ),
			DefaultValue( ContentAlignment.TopLeft ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public ContentAlignment TextAlign
		{
			get
			{
				return this.m_labelAlignment;
			}
			set
			{
				if( this.m_labelAlignment != value )
				{
					this.m_labelAlignment = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or returns the direction of the text and the lines.
		/// </summary>
		[
			Description( "Determines the orientation of the text." ),
			DefaultValue( Orientation.Horizontal ),
			Category( "Appearance" )
		]
		public Orientation Orientation
		{
			get
			{
				return m_orientation;
			}
			set
			{
				if( m_orientation != value )
				{
					m_orientation = value;

					Invalidate();
				}
			}
		}


		/// <summary>
		/// Draws one line from (x1, y1) to (x2, y2). Single draws a one-pixel line in ForeColor.
		/// Raised and Sunken draw two adjacent one-pixel lines, stacked below in horizontal
		/// orientation or to the right in vertical orientation, so they take up the two pixels that
		/// LineWeight reports.
		/// </summary>
		void DrawLine( Graphics g, int x1, int y1, int x2, int y2, BevelLineStyle bevelLineType )
		{
			if( bevelLineType == BevelLineStyle.Single )
			{
				Pen pen = new Pen( this.ForeColor, 1f );
				g.DrawLine( pen, x1, y1, x2, y2 );
				pen.Dispose();
			}
			else
			{
				Pen pen;
				Pen secondPen;

				// Sunken puts the dark pen first and the light pen second, so the line looks cut
				// into the surface. Any other style, Raised included, swaps the two pens.
				if( bevelLineType == BevelLineStyle.Sunken )
				{
					pen = new Pen( SystemColors.ControlDark, 1f );
					secondPen = new Pen( SystemColors.ControlLightLight, 1f );
				}
				else
				{
					pen = new Pen( SystemColors.ControlLightLight, 1f );
					secondPen = new Pen( SystemColors.ControlDark, 1f );
				}

				if( this.m_orientation == Orientation.Horizontal )
				{
					// The first pen draws the top row and the second pen the row one pixel below
					// it. The two short end strokes close off each end of the two rows so they
					// read as one bevelled bar.
					g.DrawLine( pen, x1, y1, x2, y2 );
					g.DrawLine( secondPen, x1, y1 + 1, x2, y2 + 1 );
					g.DrawLine( pen, x1, y1, x1, y1 + 1 );
					g.DrawLine( secondPen, x2, y2, x2, y2 + 1 );
				}
				else
				{
					// Vertical case: the same pattern turned on its side. The second pen draws the
					// column one pixel to the right.
					g.DrawLine( pen, x1, y1, x2, y2 );
					g.DrawLine( secondPen, x1 + 1, y1, x2 + 1, y2 );
					g.DrawLine( pen, x1, y1, x1 + 1, y1 );
					g.DrawLine( secondPen, x2, y2, x2 + 1, y2 );
				}
				pen.Dispose();
				secondPen.Dispose();
			}
		}

		/// <summary>
		/// Sets or gets the style of the line.
		/// </summary>
		[
			Description( "The style of lines." ),
			DefaultValue( BevelLineStyle.None ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public BevelLineStyle BevelLineStyle
		{
			get
			{
				return this.m_bevelLineStyle;
			}
			set
			{
				if( this.m_bevelLineStyle != value )
				{
					this.m_bevelLineStyle = value;
					Invalidate();
				}
			}
		}


		/// <summary>
		/// Sets or gets the number of lines drawn.
		/// </summary>
		[
			Description( "The number of lines to draw beside the label text." ),
			DefaultValue( 1 ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public int NumberOfBevelLines
		{
			get
			{
				return this.m_numberOfBevelLines;
			}
			set
			{
				// Zero or negative values are ignored without error, so the count always stays at
				// least 1.
				if( value > 0 && m_numberOfBevelLines != value )
				{
					this.m_numberOfBevelLines = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or returns the space between the text and the line.
		/// </summary>
		[
			DefaultValue( 2 ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int LineEndMargin
		{
			// Hidden from the property grid and never serialized by the designer, so any value
			// must be set in code.
			get
			{
				return this.m_endMargin;
			}
			set
			{
				if( this.m_endMargin != value )
				{
					this.m_endMargin = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets the space in between the lines.
		/// </summary>
		[
			DefaultValue( 1 ),
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int LineGap
		{
			// Hidden and not serialized, like LineEndMargin. This value feeds LineHeight.
			get
			{
				return this.m_lineGap;
			}
			set
			{
				if( this.m_lineGap != value )
				{
					this.m_lineGap = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns the weight of the line.
		/// </summary>
		[
			Browsable( false )
		]
		public int LineWeight
		{
			// Raised and Sunken are two pixels thick because DrawLine paints two rows for them.
			// All other styles, None included, count as one pixel.
			get
			{
				if( this.m_bevelLineStyle == BevelLineStyle.None )
				{
					return 1;
				}
				else if( this.m_bevelLineStyle == BevelLineStyle.Single )
				{
					return 1;
				}
				else if( (this.m_bevelLineStyle == BevelLineStyle.Raised) || (this.m_bevelLineStyle == BevelLineStyle.Sunken) )
				{
					return 2;
				}
				else
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Gets the height of the line.  Based on the weight + the line gap.
		/// </summary>
		int LineHeight
		{
			get
			{
				// Space taken by each line plus the gap after it. For example, Sunken with LineGap
				// 1 gives 2 + 1 = 3 pixels per line.
				return LineWeight + LineGap;
			}
		}

		/// <summary>
		/// Sets or gets the border line color.
		/// </summary>
		[
			Description( "The color of the border line." ),
			Category( "Appearance" ),
			DefaultValue( typeof( Color ), "Black" ),
			Browsable( true )
		]
		public Color BorderLineColor
		{
			get
			{
				return this.m_borderLineColor;
			}
			set
			{
				if( this.m_borderLineColor != value )
				{
					this.m_borderLineColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the border style.
		/// </summary>
		[
			Category( "Appearance" ),
			Description( "The border style of the control." ),
			DefaultValue( BorderStyleEx.None )
		]
		public BorderStyleEx BorderStyle
		{
			get
			{
				return this.m_borderStyle;
			}
			set
			{
				if( this.m_borderStyle != value )
				{
					this.m_borderStyle = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the border side.
		/// </summary>
		[
			Category( "Appearance" ),
			Description( "The border sides of the control." ),
			DefaultValue( BorderSide.All )
		]
		public BorderSide BorderSide
		{
			get
			{
				return m_borderSide;
			}
			set
			{
				if( m_borderSide != value )
				{
					m_borderSide = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the rectangle inside the border.  Takes into account the border sides that have been eliminated.
		/// </summary>
		Rectangle BorderRectangle
		{
			// Works on the shared m_rectangle field and returns it. Rectangle is a struct, so
			// callers receive a copy. Left and Top move the origin and shrink the size, while
			// Right and Bottom only shrink the size. For example, a 100x20 client area with
			// thickness 2 and All sides gives (2, 2, 96, 16).
			get
			{
				// Calculate a new border area
				int thickness = DrawingHelpers.GetBorderWidth( m_borderStyle );

				// Figure out the location
				m_rectangle.X = this.ClientRectangle.X;
				// The rectangle is rebuilt from ClientRectangle on every read, so adjustments from
				// an earlier call never add up.
				m_rectangle.Y = this.ClientRectangle.Y;
				m_rectangle.Width = this.ClientRectangle.Width;
				m_rectangle.Height = this.ClientRectangle.Height;

				// Adjust the border.
				if( (m_borderSide & BorderSide.Left) == BorderSide.Left ) // Left
				{
					m_rectangle.X += thickness;
					m_rectangle.Width -= thickness;
				}
				if( (m_borderSide & BorderSide.Top) == BorderSide.Top ) // Top
				{
					m_rectangle.Y += thickness;
					m_rectangle.Height -= thickness;
				}
				if( (m_borderSide & BorderSide.Right) == BorderSide.Right ) // Right
				{
					m_rectangle.Width -= thickness;
				}
				if( (m_borderSide & BorderSide.Bottom) == BorderSide.Bottom ) // Bottom
				{
					m_rectangle.Height -= thickness;
				}

				// return the updated border area
				return m_rectangle;
			}
		}

		/// <summary>
		/// The rectangle the text takes inside BorderRectangle at TextAlign; for vertical text
		/// its width is the text's height.
		/// </summary>
		internal Rectangle GetTextRectangle( Graphics g )
		{
			Rectangle rect = this.BorderRectangle;
			Size size = Size.Ceiling( g.MeasureString( this.Text, this.Font ) );
			if( this.m_orientation == Orientation.Vertical )
			{
				size = new Size( size.Height, size.Width );
			}
			string align = this.m_labelAlignment.ToString();
			int x = align.EndsWith( "Left" ) ? rect.X : align.EndsWith( "Right" ) ? rect.Right - size.Width : rect.X + ( rect.Width - size.Width ) / 2;
			int y = align.StartsWith( "Top" ) ? rect.Y : align.StartsWith( "Bottom" ) ? rect.Bottom - size.Height : rect.Y + ( rect.Height - size.Height ) / 2;
			return new Rectangle( x, y, size.Width, size.Height );
		}

		/// <summary>
		/// The bevel lines beside the text, as start and end points: NumberOfBevelLines lines
		/// LineHeight apart, centred on the text, from LineEndMargin past its end to the border
		/// (before it as well when the text is centred). None when BevelLineStyle is None.
		/// </summary>
		internal Point[][] GetBevelLines( Rectangle textRect )
		{
			if( this.m_bevelLineStyle == BevelLineStyle.None )
			{
				return new Point[0][];
			}
			Rectangle rect = this.BorderRectangle;
			bool horizontal = this.m_orientation == Orientation.Horizontal;
			string align = this.m_labelAlignment.ToString();
			// Along the lines: the text's extent and the border's; across them: the text's middle.
			int textStart = horizontal ? textRect.Left : textRect.Top;
			int textEnd = horizontal ? textRect.Right : textRect.Bottom;
			int areaStart = horizontal ? rect.Left : rect.Top;
			int areaEnd = ( horizontal ? rect.Right : rect.Bottom ) - 1;
			bool before = horizontal ? !align.EndsWith( "Left" ) : !align.StartsWith( "Top" );
			bool after = horizontal ? !align.EndsWith( "Right" ) : !align.StartsWith( "Bottom" );
			int total = this.m_numberOfBevelLines * LineHeight - LineGap;
			int first = ( horizontal ? textRect.Top + textRect.Height / 2 : textRect.Left + textRect.Width / 2 ) - total / 2;
			System.Collections.ArrayList lines = new System.Collections.ArrayList();
			for( int i = 0; i < this.m_numberOfBevelLines; i++ )
			{
				int across = first + i * LineHeight;
				if( after && textEnd + this.m_endMargin < areaEnd )
				{
					lines.Add( Segment( horizontal, textEnd + this.m_endMargin, areaEnd, across ) );
				}
				if( before && areaStart < textStart - this.m_endMargin )
				{
					lines.Add( Segment( horizontal, areaStart, textStart - this.m_endMargin, across ) );
				}
			}
			return (Point[][])lines.ToArray( typeof( Point[] ) );
		}

		static Point[] Segment( bool horizontal, int from, int to, int across )
		{
			return horizontal ? new Point[] { new Point( from, across ), new Point( to, across ) } : new Point[] { new Point( across, from ), new Point( across, to ) };
		}

		/// <summary>
		/// Draws the text at TextAlign, horizontal or vertical, in the fore colour style, and
		/// the bevel lines beside it.
		/// </summary>
		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint( pe );
			Rectangle textRect = GetTextRectangle( pe.Graphics );
			if( this.Text.Length > 0 && textRect.Width > 0 && textRect.Height > 0 )
			{
				if( this.m_orientation == Orientation.Vertical )
				{
					// Vertical text is the horizontal text turned a quarter clockwise.
					GraphicsState state = pe.Graphics.Save();
					pe.Graphics.TranslateTransform( textRect.Right, textRect.Top );
					pe.Graphics.RotateTransform( 90 );
					using( Brush brush = DrawingHelpers.CreateStyleBrush( new Rectangle( 0, 0, textRect.Height, textRect.Width ), m_foreColorDrawingMode, this.ForeColor, m_foreColor2 ) )
					{
						pe.Graphics.DrawString( this.Text, this.Font, brush, 0, 0 );
					}
					pe.Graphics.Restore( state );
				}
				else
				{
					using( Brush brush = DrawingHelpers.CreateStyleBrush( textRect, m_foreColorDrawingMode, this.ForeColor, m_foreColor2 ) )
					{
						pe.Graphics.DrawString( this.Text, this.Font, brush, textRect.X, textRect.Y );
					}
				}
			}
			foreach( Point[] line in GetBevelLines( textRect ) )
			{
				DrawLine( pe.Graphics, line[0].X, line[0].Y, line[1].X, line[1].Y, this.m_bevelLineStyle );
			}
		}

		/// <summary>
		/// On Paint of the background
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaintBackground( PaintEventArgs pe )
		{
			// Draw Base
			base.OnPaintBackground( pe );

			// Paint background
			if( this.BackgroundImage == null )
			{
				// Call draw method
				DrawingHelpers.FillBackground( pe, this.ClientRectangle, m_backColorDrawingMode, BackColor1, m_backColor2 );
			}

			// Call border drawing method
			DrawingHelpers.DrawBorder( pe, this.ClientRectangle, this.m_borderStyle, this.m_borderSide, this.m_borderLineColor );
		}

		/// <summary>
		/// Sets or gets the foreground color drawing mode
		/// </summary>
		[
			Description( "The foreground color style of the control." ),
			DefaultValue( ColorStyle.Solid ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public ColorStyle ForeColorStyle
		{
			get
			{
				return m_foreColorDrawingMode;
			}
			set
			{
				if( m_foreColorDrawingMode != value )
				{
					m_foreColorDrawingMode = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the first foreground color used in drawing.
		/// </summary>
		[
			Description( "The first foreground color of the control." ),
			DefaultValue( typeof( Color ), "ControlText" ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public Color ForeColor1
		{
			get
			{
				// ForeColor1 is the designer-facing name for ForeColor. Setting either one changes
				// the same value, which DrawLine uses for Single lines.
				return ForeColor;
			}
			set
			{
				if( ForeColor != value )
				{
					ForeColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the second foreground color used in drawing.
		/// </summary>
		[
			Description( "The second foreground color of the control." ),
			DefaultValue( typeof( Color ), "ControlText" ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public Color ForeColor2
		{
			get
			{
				return m_foreColor2;
			}
			set
			{
				if( m_foreColor2 != value )
				{
					m_foreColor2 = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the background color drawing mode.
		/// </summary>
		[
			Description( "The background color style of the control." ),
			DefaultValue( ColorStyle.Solid ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public ColorStyle BackColorStyle
		{
			get
			{
				return m_backColorDrawingMode;
			}
			set
			{
				if( m_backColorDrawingMode != value )
				{
					m_backColorDrawingMode = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the first background color used in drawing.
		/// </summary>
		[
			Description( "The first background color of the control." ),
			DefaultValue( typeof( Color ), "Control" ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public Color BackColor1
		{
			get
			{
				// BackColor1 is the designer-facing name for BackColor and is the first colour
				// passed to the background fill.
				return BackColor;
			}
			set
			{
				if( BackColor != value )
				{
					BackColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or gets the second background color used in drawing.
		/// </summary>
		[
			Description( "The second background color of the control." ),
			DefaultValue( typeof( Color ), "Control" ),
			Browsable( true ),
			Category( "Appearance" )
		]
		public Color BackColor2
		{
			get
			{
				return m_backColor2;
			}
			set
			{
				if( m_backColor2 != value )
				{
					m_backColor2 = value;

					Invalidate();
				}
			}
		}


		/// <summary>
		/// Hidden from the designer so that only ForeColor1 shows there. The value is still stored
		/// in the base ForeColor.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Hidden from the designer so that only BackColor1 shows there.
		/// </summary>
		[
			Browsable( false ),
			EditorBrowsable( EditorBrowsableState.Never )
		]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Sets the tooltip text for the control.
		/// </summary>
		[
			Description( "The tooltip text that is shown when the mouse pointer hovers over this control." ),
			Browsable( true ),
			Category( "Behavior" ),
			DefaultValue( "" )
		]
		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}
			set
			{
				// The ToolTip is created on the first assignment, so a control that never gets
				// tooltip text never allocates one.
				if( tp == null )
				{
					tp = new System.Windows.Forms.ToolTip();

					// AutomaticDelay 0 shows the tip at once. AutoPopDelay keeps it up for 30000
					// ms, which is 30 seconds. ShowAlways shows it even when the owning form is
					// not active.
					tp.AutomaticDelay = 0;
					tp.AutoPopDelay = 30000;
					tp.ShowAlways = true;
				}

				// The tooltip is reactivated on every assignment and turned off only when the text
				// changes to null or empty.
				tp.Active = true;

				if( toolTipText != value )
				{
					toolTipText = value;
					tp.SetToolTip( this, toolTipText );

					if( toolTipText == null || toolTipText == string.Empty )
					{
						tp.Active = false;
					}
				}
			}
		}

		/// <summary>
		/// Hide the allow drop property of the control.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}


		/// <summary>
		/// Hide the causes validation property.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public bool CausesValidation
		{
			get
			{
				return base.CausesValidation;
			}
			set
			{
				base.CausesValidation = value;
			}
		}

		/// <summary>
		/// Need to always turn the ime mode off for the control.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			// IME input is disabled by default because the label takes no text entry.
			get { return	ImeMode.Disable; }
		}

		/// <summary>
		/// Hide the ime mode property of the control.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		/// <summary>
		/// Hide the tab stop property of the control.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false ),
			DefaultValue ( false )
		]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Hide the causes validation changing event.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new event EventHandler CausesValidationChanged
		{
			add
			{
				base.CausesValidationChanged += value;
			}
			remove
			{
				base.CausesValidationChanged -= value;
			}
		}

		/// <summary>
		/// Hide the key up event.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new event KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		/// <summary>
		/// Hide the key down event.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new event KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		/// <summary>
		/// Hide the key press event.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new event KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		/// <summary>
		/// Hide the tab stop changed event.
		/// </summary>
		[
			EditorBrowsable( EditorBrowsableState.Never ),
			Browsable( false )
		]
		public new event EventHandler TabStopChanged
		{
			add
			{
				base.TabStopChanged += value;
			}
			remove
			{
				base.TabStopChanged -= value;
			}
		}
	}

}

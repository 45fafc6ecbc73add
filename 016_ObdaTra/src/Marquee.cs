/*
 * Draws a control that scrolls its text across, up or down its bordered content area, or builds it
 * letter by letter in the Laser effect, optionally under a grid. A System.Timers.Timer calls Step
 * on each tick, which advances the shared offset (and laserStep for Laser) and invalidates.
 * OnPaint then reads offset through TextOrigin, TextSize and ContentRectangle to place the text.
 * When offset passes PassLength the pass restarts at zero and TextRefresh is raised, so handlers
 * can swap the text. Setting Text or AnimationEffect resets offset to zero, and mouse enter and
 * leave toggle the frozen flag while FreezeUnderMouse is on.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;
using System.Collections;
namespace ObdaTra{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Win32Methods), "Resources.Marquee.bmp")]
	public class Marquee : Control{
		/// <summary>
		/// The text split into lines by the Text setter; it holds strings, read through
		/// GetTextPiece and joined by SingleLine for the horizontal moves.
		/// </summary>
		private ArrayList textLines=new ArrayList();
		private AnimationEffect animationEffect=AnimationEffect.MoveLeft;
		private bool freezeUnderMouse=false;
		/// <summary>
		/// Set by mouse enter while FreezeUnderMouse is on; Step returns at once while it is true,
		/// so offset and the picture stand still.
		/// </summary>
		private bool frozen=false;
		/// <summary>
		/// Progress of the current pass: pixels or grid cells moved for the four moves, or the
		/// number of letters already placed for Laser. Step advances it and resets it to zero past
		/// PassLength.
		/// </summary>
		private int offset=0;
		/// <summary>
		/// Sub-step of the letter now flying in under Laser, from 0 to 5; DrawLaserChar uses it as
		/// the fraction of the flight done.
		/// </summary>
		private int laserStep=0;
		private System.Timers.Timer timer=new System.Timers.Timer();
		private BorderStyleEx borderStyle=BorderStyleEx.Fixed3DSunken;
		private BorderSide borderSide=BorderSide.All;
		/// <summary>
		/// Scratch rectangle that ContentRectangle recomputes on every read; being a struct,
		/// callers get a copy.
		/// </summary>
		private Rectangle contentRect=Rectangle.Empty;
		private Color borderLineColor=Color.Black;
		private ColorStyle foreColorStyle=ColorStyle.Solid;
		private Color foreColor2=SystemColors.ControlText;
		private ColorStyle backColorStyle=ColorStyle.Solid;
		private Color backColor2=SystemColors.Control;
		private ToolTip toolTip=null;
		private string toolTipText=string.Empty;
		private GridStyle gridStyle=GridStyle.None;
		private int gridWidth=2;
		private int gridHeight=2;
		private int hGridLineWidth=1;
		private int vGridLineWidth=1;
		private Color hGridLineColor=Color.Gray;
		private Color vGridLineColor=Color.Gray;
		private LineStyle hGridLineStyle=LineStyle.Solid;
		private LineStyle vGridLineStyle=LineStyle.Solid;
		public Marquee():base(){
			// Double-buffered user painting with redraw on resize keeps the moving text from
			// flickering. The control takes no focus, which is why the keyboard members further
			// down are hidden.
			SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true); 
			SetStyle(ControlStyles.Selectable, false);
			TabStop=false;
			// The flag is read on each enter and leave, so freezing only happens while
			// FreezeUnderMouse is on.
			MouseEnter+=new EventHandler(
				delegate(object sender,EventArgs e){ if(freezeUnderMouse){ frozen=true; } }
				);
			MouseLeave+=new EventHandler(
				delegate(object sender,EventArgs e){ if(freezeUnderMouse){ frozen=false; } }
				);
			this.timer.Interval=100;
			// With the control as SynchronizingObject, Elapsed runs on the UI thread once the
			// handle exists, so TextRefresh handlers may change the control.
			this.timer.SynchronizingObject=this;
			// Every Elapsed tick runs exactly one Step.
			this.timer.Elapsed+=new ElapsedEventHandler(delegate(object sender,System.Timers.ElapsedEventArgs e){ this.Step(); });
			// The timer runs from construction onward; Stop and Start pause and resume it, and
			// Dispose ends it.
			this.timer.Start();
		}
		#region Methods
		protected override void Dispose(bool disposing){
			// Stopping before disposing keeps Elapsed from calling Step on a control being torn
			// down.
			if(disposing){ this.timer.Stop();this.timer.Dispose(); }
			base.Dispose(disposing);
		}
		/// <summary>
		/// One animation step: unless frozen, offset advances, and when the text has passed,
		/// the pass starts again and TextRefresh is raised.
		/// </summary>
		internal void Step(){
			if(frozen){ return; }
			// Laser advances offset once per six ticks, grid or not. laserStep counts
			// 0,1,...,5 and wraps to 0. At 30 ms per tick, one letter arrives about every 180 ms.
			if(this.animationEffect==AnimationEffect.Laser){
				this.laserStep=this.laserStep+1;
				if(this.laserStep>5){
					this.laserStep=0;
					this.offset=this.offset+1;
				}
			}else if(this.gridStyle==GridStyle.None){
				this.offset++;
			}else{
				if(this.animationEffect==AnimationEffect.MoveLeft||this.animationEffect==AnimationEffect.MoveRight){
					this.offset=this.offset+this.gridWidth;
				}else{
					this.offset=this.offset+this.gridHeight;
				}
			}
			// The test is strictly greater, so offset equal to PassLength is still drawn once.
			// Example: with PassLength 476, offsets 0 through 476 are shown; the tick that reaches
			// 477 restarts at 0 and raises TextRefresh, whose handlers may change Text before the
			// next paint.
			if(this.offset>this.PassLength){
				this.offset=0;
				this.laserStep=0;
				this.OnTextRefresh(EventArgs.Empty);
			}
			this.Invalidate();
		}
		/// <summary>
		/// The offset at which the text has passed: its width or height plus the content's for the
		/// moves, the number of letters plus a pause of ten letters for Laser.
		/// </summary>
		internal int PassLength{
			get{
				Size text=this.TextSize;
				switch(this.animationEffect){
					case AnimationEffect.MoveLeft:
					// Example: content width 176 and text width 300 give 476, the distance from
					// the text's left edge at the right border to its right edge at the left
					// border.
					case AnimationEffect.MoveRight: return this.ContentRectangle.Width+text.Width;
					case AnimationEffect.MoveUp:
					case AnimationEffect.MoveDown: return this.ContentRectangle.Height+text.Height;
					// Laser counts letters over all lines. The extra ten steps of offset, each six
					// timer ticks long, leave the finished text on view before the pass restarts.
					default: return this.GetTotalTextLength()+10;
				}
			}
		}
		/// <summary>
		/// The lines joined into one for the horizontal moves.
		/// </summary>
		private string SingleLine{
			// Lines are joined with three spaces so they scroll as one row.
			get{ return string.Join("   ",(string[])this.textLines.ToArray(typeof(string))); }
		}
		/// <summary>
		/// The size of the text as the current effect lays it out: one line for the horizontal
		/// moves, the lines stacked for the others.
		/// </summary>
		internal Size TextSize{
			get{
				if(this.animationEffect==AnimationEffect.MoveLeft||this.animationEffect==AnimationEffect.MoveRight){
					// Height is one font line, whatever the number of lines.
					return new Size(TextRenderer.MeasureText(this.SingleLine,this.Font).Width,this.Font.Height);
				}
				int width=0;
				for(int i=0;i<this.textLines.Count;i++){
					// Width is the widest line and height is one font line per line, so three
					// lines at font height 13 give 39.
					width=Math.Max(width,TextRenderer.MeasureText(this.GetTextPiece(i),this.Font).Width);
				}
				return new Size(width,this.Font.Height*this.textLines.Count);
			}
		}
		/// <summary>
		/// Where the text's top left corner stands at the current offset.
		/// </summary>
		internal Point TextOrigin{
			get{
				Rectangle r=this.ContentRectangle;
				Size text=this.TextSize;
				// The default position centres the text in the content area. Each move then
				// replaces one coordinate, and Laser keeps both centred.
				int x=r.X+(r.Width-text.Width)/2;
				int y=r.Y+(r.Height-text.Height)/2;
				switch(this.animationEffect){
					// MoveLeft starts with the text's left edge at the right border at offset 0.
					// Example: r.Right 178, offset 476 and text width 300 give x -298, so the
					// text's right edge sits at r.X 2 and the pass ends.
					case AnimationEffect.MoveLeft: x=r.Right-this.offset; break;
					// MoveRight mirrors this: at offset 0 the text's right edge touches r.X, and
					// at PassLength its left edge reaches r.Right.
					case AnimationEffect.MoveRight: x=r.X-text.Width+this.offset; break;
					// The vertical moves work the same way on y, using height.
					case AnimationEffect.MoveUp: y=r.Bottom-this.offset; break;
					case AnimationEffect.MoveDown: y=r.Y-text.Height+this.offset; break;
				}
				return new Point(x,y);
			}
		}
		protected override void OnPaint(PaintEventArgs pe){
			base.OnPaint(pe);
			Rectangle r=this.ContentRectangle;
			// A border as wide or tall as the control leaves nothing to draw.
			if(r.Width<1||r.Height<1){ return; }
			Graphics g=pe.Graphics;
			// Clipping to the content area keeps text running outside it, and the grid, from
			// painting over the border drawn in OnPaintBackground.
			g.SetClip(r);
			Point p=this.TextOrigin;
			Size text=this.TextSize;
			// The brush spans the text's own rectangle at its current position, so a gradient
			// style moves with the text rather than staying fixed on the control.
			using(Brush br=DrawingHelpers.CreateStyleBrush(new Rectangle(p,text),this.foreColorStyle,this.ForeColor,this.foreColor2))
			using(StringFormat sf=new StringFormat(StringFormat.GenericTypographic)){
				// A typographic format that measures trailing spaces lets the Laser branch place
				// each letter at the measured width of the substring before it, spaces included.
				sf.FormatFlags|=StringFormatFlags.MeasureTrailingSpaces;
				if(this.animationEffect==AnimationEffect.MoveLeft||this.animationEffect==AnimationEffect.MoveRight){
					g.DrawString(this.SingleLine,this.Font,br,p.X,p.Y,sf);
				}else if(this.animationEffect==AnimationEffect.Laser){
					// Letters before offset stand in place; the letter at offset flies in from
					// the bottom centre.
					int n=0;
					// n numbers the letters across all lines in order, the same count
					// GetTotalTextLength uses, so offset picks one letter of the whole text;
					// letters after it are not drawn yet.
					for(int i=0;i<this.textLines.Count;i++){
						string line=this.GetTextPiece(i);
						// Each line is centred on its own, measured with the same Graphics and
						// format used for drawing, so letter positions line up.
						float lineX=r.X+(r.Width-g.MeasureString(line,this.Font,PointF.Empty,sf).Width)/2;
						float y=p.Y+i*this.Font.Height;
						for(int c=0;c<line.Length;c++,n++){
							float x=lineX+g.MeasureString(line.Substring(0,c),this.Font,PointF.Empty,sf).Width;
							// Example: with offset 3, letters 0 to 2 are drawn in place, letter 3
							// is drawn part way along its flight, and the rest are skipped.
							if(n<this.offset){ g.DrawString(line[c].ToString(),this.Font,br,x,y,sf); }
							else if(n==this.offset){ this.DrawLaserChar(g,this.Font,br,sf,line[c],r.X+r.Width/2,r.Bottom,x,y); }
						}
					}
				}else{
					// Vertical moves centre each line horizontally and stack the lines one font
					// height apart from the moving origin.
					for(int i=0;i<this.textLines.Count;i++){
						string line=this.GetTextPiece(i);
						int x=r.X+(r.Width-TextRenderer.MeasureText(line,this.Font).Width)/2;
						g.DrawString(line,this.Font,br,x,p.Y+i*this.Font.Height,sf);
					}
				}
			}
			if(this.gridStyle!=GridStyle.None){
				using(Pen v=new Pen(this.vGridLineColor,this.vGridLineWidth))
				using(Pen h=new Pen(this.hGridLineColor,this.hGridLineWidth)){
					v.DashStyle=DrawingHelpers.ToDashStyle(this.vGridLineStyle);
					h.DashStyle=DrawingHelpers.ToDashStyle(this.hGridLineStyle);
					// Vertical lines fall every gridWidth pixels from the content's left edge. The
					// positive-size check keeps the loop from running forever on a zero or
					// negative size; the next loop does the same for rows.
					for(int x=r.X;x<r.Right&&this.gridWidth>0;x+=this.gridWidth){ g.DrawLine(v,x,r.Y,x,r.Bottom); }
					for(int y=r.Y;y<r.Bottom&&this.gridHeight>0;y+=this.gridHeight){ g.DrawLine(h,r.X,y,r.Right,y); }
				}
			}
			// Clearing the clip returns the Graphics to its unclipped state after drawing.
			g.ResetClip();
		}
		public override string ToString(){ return "ObdaTra.Marquee, Text: "+this.Text; }
		/// <summary>
		/// Sum of the letters in every line, the Laser counterpart of text width. Example: lines of
		/// 2 and 3 letters give 5.
		/// </summary>
		private int GetTotalTextLength(){
			int i=0;
			for(int j=0;j<this.textLines.Count;j=j+1){
				i=i+this.GetTextPiece(j).Length;
			}
			return i;
		}
		/// <summary>
		/// (x,y) is the flight start, the bottom centre of the content area, and (x1,y1) is the
		/// letter's final place; the letter is drawn laserStep fifths of the way. Example: start y
		/// 18, final y 4 and laserStep 3 give 18+3*(4-18)/5 = 9.6. At laserStep 5 it arrives; the
		/// next step wraps laserStep to 0 and raises offset, so OnPaint then draws it in place.
		/// </summary>
		private void DrawLaserChar(Graphics g,Font fo,Brush br,StringFormat sf,char ch,float x,float y,float x1,float y1){
			float x2=x;
            float y2=y;
            x2=x+this.laserStep*(x1-x)/5.0f;
            y2=y+this.laserStep*(y1-y)/5.0f;
            g.DrawString(ch.ToString(),fo,br,x2,y2,sf);
		}
		/// <summary>
		/// Returns the line at index i, or null when i is outside the list; the callers here only
		/// pass indexes below the line count.
		/// </summary>
		internal string GetTextPiece(int i)
		{
		    if(i>=0&&i<this.textLines.Count){
		        return (string)this.textLines[i];
		    }
		    return null;
		}
		public void Start(){ this.timer.Start(); }
		public void Stop(){ this.timer.Stop(); }
		/// <summary>
		/// Starts the pass again and raises TextRefresh as a finished pass does. It does not
		/// invalidate or touch laserStep; the next Step redraws.
		/// </summary>
		public void Reset(){ this.offset=0;this.OnTextRefresh(new EventArgs()); }
		#endregion
		#region Text
		protected override Size DefaultSize{
			get{ return new Size(180,20); }
		}
		[Browsable(true),Editor(typeof(TextEditor),typeof(UITypeEditor))]
		public override string Text{
			get{ return base.Text; }
			// Rebuilds the line list and restarts the pass but does not raise TextRefresh, so a
			// TextRefresh handler can set Text without calling itself again.
			set{
				base.Text=value;
				this.textLines=DrawingHelpers.SplitLines(value);
				this.offset=0;
				this.Invalidate();
			}
		}
		[Browsable(true),Category("Behavior"),DefaultValue(100),Description("The time interval for dynamic-effecting in milliseconds.")]
		public int TimerInterval{
			// The timer's interval is a double; the cast drops any fractional part.
			get{ return (int)this.timer.Interval; }
			set{
				if(this.timer.Interval!=value){
					this.timer.Interval=value;
				}
			}
		}
        [Browsable(true),Category("Behavior"),DefaultValue(AnimationEffect.MoveLeft),Description("Determines the style of text effects.")]
		public AnimationEffect AnimationEffect{
			get{ return this.animationEffect; }
			set{ 
				if(this.animationEffect!=value){
					this.animationEffect=value; 
					// Choosing Laser lowers the tick to 30 ms when it is longer; a later
					// TimerInterval setting can raise it again.
					if(this.animationEffect==AnimationEffect.Laser&&this.timer.Interval>30){
						this.timer.Interval=30;
					}
					this.offset=0;
					this.Invalidate();
				}
			}
		}
		[Browsable(true),Category("Behavior"),DefaultValue(false),Description("Indicates whether the motion in the control should be frozen when mouse is over.")]
		public bool FreezeUnderMouse{
			get{ return this.freezeUnderMouse; }
			set{ 
				if(this.freezeUnderMouse!=value){
					this.freezeUnderMouse=value; 
					// Turning the option off also ends a freeze that the mouse started.
					if(!value){ this.frozen=false; }
				}
			}
		}
		[Browsable(true),Category("Behavior"),Description("Occurs when the text will be refreshed.")]
		public event EventHandler TextRefresh;
		/// <summary>
		/// Raised by Step at the end of each pass and by Reset.
		/// </summary>
		protected void OnTextRefresh(EventArgs e){ if(this.TextRefresh!=null){ this.TextRefresh(this,e); } }
		#endregion
		#region Geometry
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"Black"),Description("The color of the border line.")]
		public Color BorderLineColor{
			get{ return borderLineColor;}
			set{ if(borderLineColor!=value){borderLineColor=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(BorderStyleEx.Fixed3DSunken),Description("The border style of the control.")]
		public BorderStyleEx BorderStyle{
			get{ return this.borderStyle;}
			set{ if(this.borderStyle!=value){this.borderStyle=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(BorderSide.All),Description("The border sides of the control.")]
		public BorderSide BorderSide{
			get{ return this.borderSide; }
			set{ if(this.borderSide!=value){this.borderSide=value;this.Invalidate();} }
		}
		#endregion
		#region Rectangle
		/// <summary>
		/// The client area minus the border width on each side named in borderSide. Example: client
		/// 180x20, border width 2 and all sides give X 2, Y 2, width 176, height 16; with only Left
		/// set it gives X 2 and width 178.
		/// </summary>
		private Rectangle ContentRectangle{
			get{
				int bw=DrawingHelpers.GetBorderWidth(this.borderStyle);
				this.contentRect.X=this.ClientRectangle.X;
				this.contentRect.Y=this.ClientRectangle.Y;
				this.contentRect.Width=this.ClientRectangle.Width;
				this.contentRect.Height=this.ClientRectangle.Height;
				if((this.borderSide&BorderSide.Left)==BorderSide.Left){
					this.contentRect.X=this.contentRect.X+bw;
					this.contentRect.Width=this.contentRect.Width-bw;
				}
				if((this.borderSide&BorderSide.Top)==BorderSide.Top){
					this.contentRect.Y=this.contentRect.Y+bw;
					this.contentRect.Height=this.contentRect.Height-bw;
				}
				if((this.borderSide&BorderSide.Right)==BorderSide.Right){
					this.contentRect.Width=this.contentRect.Width-bw;
				}
				if((this.borderSide&BorderSide.Bottom)==BorderSide.Bottom){
					this.contentRect.Height=this.contentRect.Height-bw;
				}
				return this.contentRect;
			}
		}
		#endregion
		#region Draw Border and Background
		protected override void OnPaintBackground(PaintEventArgs pe){
			base.OnPaintBackground(pe);
			// A background image set on the control replaces the colour fill; the border is drawn
			// either way, across the full client area.
			if(this.BackgroundImage==null){ 
				DrawingHelpers.FillBackground(pe,this.ClientRectangle,this.backColorStyle,this.BackColor1,this.backColor2);
			}
			DrawingHelpers.DrawBorder(pe,this.ClientRectangle,this.borderStyle,this.borderSide,borderLineColor);
		}
		[Browsable(true),Category("Appearance"),DefaultValue(ColorStyle.Solid),Description("The background color style of the control.")]
		public ColorStyle ForeColorStyle{
			get{ return this.foreColorStyle; }
			set{ if(this.foreColorStyle!=value){this.foreColorStyle=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"ControlText"),Description("The first foreground color of the control.")]
		public Color ForeColor1{
			// ForeColor1 and BackColor1 forward to the base colours, which are hidden from the
			// designer so the colours appear as pairs with ForeColor2 and BackColor2.
			get{ return this.ForeColor; }
			set{ if(ForeColor!=value){ForeColor=value;this.Invalidate();} }
		}
        [Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"ControlText"),Description("The second foreground color of the control.")]
        public Color ForeColor2{
	       get{ return this.foreColor2; }
	       set{ if (this.foreColor2!=value){this.foreColor2=value;this.Invalidate();} }
        }
        [Browsable(true),Category("Appearance"),DefaultValue(ColorStyle.Solid),Description("The background color style of the control.")]
		public ColorStyle BackColorStyle{
			get{ return this.backColorStyle; }
			set{ if(this.backColorStyle!=value){this.backColorStyle=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"Control"),Description("The first background color of the control.")]
		public Color BackColor1{
			get{ return this.BackColor; }
			set{ if(this.BackColor!=value){this.BackColor=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"Control"),Description("The second background color of the control.")]
		public Color BackColor2{
			get{ return backColor2; }
			set{ if (backColor2!=value){backColor2=value;this.Invalidate();} }
		}
		#endregion
		#region Attributes
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		[Browsable(true),Category("Behavior"),DefaultValue(""),Description("The tooltip text that is shown when the mouse pointer hovers over this control.")]
		public string ToolTipText{
			get{ return this.toolTipText; }
			set{
				// The ToolTip is made on the first set only; it shows at once and stays up to 30
				// seconds.
				if(this.toolTip==null){
					this.toolTip=new ToolTip();
					this.toolTip.AutomaticDelay=0;
					this.toolTip.AutoPopDelay=30000;
					this.toolTip.ShowAlways=true;
				}
				// Each call activates the tooltip, and a change to an empty or null text
				// deactivates it again.
				this.toolTip.Active=true;
				if(this.toolTipText!=value){
					this.toolTipText=value;
					this.toolTip.SetToolTip(this,this.toolTipText);
					if(this.toolTipText==null||this.toolTipText==string.Empty){
						this.toolTip.Active=false;
					}
				}
			}
		}
		[Browsable(true),Category("Appearance"),DefaultValue(GridStyle.None),Description("Indicates the grid style that will be displayed.")]
		public GridStyle GridStyle{
			get{ return this.gridStyle;}
			set{ if(this.gridStyle!=value){this.gridStyle=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(2),Description("The width of the grid cells.")]
		public int GridWidth{
			get{ return this.gridWidth;}
			set{ if(this.gridWidth!=value){this.gridWidth=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(2),Description("The height of the grid cells.")]
		public int GridHeight{
			get{ return this.gridHeight;}
			set{ if(this.gridHeight!=value){this.gridHeight=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(1),Description("The width of the horizontal grid lines.")]
		public int HGridLineWidth{
			get{ return this.hGridLineWidth; }
			set{ if(this.hGridLineWidth!=value){this.hGridLineWidth=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(1),Description("The width of the vertical grid lines.")]
		public int VGridLineWidth{
			get{ return this.vGridLineWidth; }
			set{ if(this.vGridLineWidth!=value){this.vGridLineWidth=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"Gray")]
		[Description("The color of the horizontal grid lines.")]
		public Color HGridLineColor{
			get{ return this.hGridLineColor; }
			set{ if(this.hGridLineColor!=value){this.hGridLineColor=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(typeof(Color),"Gray"),Description("The color of the vertical grid lines.")]
		public Color VGridLineColor{
			get{ return this.vGridLineColor; }
			set{ if(this.vGridLineColor!=value){this.vGridLineColor=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(LineStyle.Solid),Description("The style of the horizontal grid lines.")]
		public LineStyle HGridLineStyle{
			get{ return this.hGridLineStyle; }
			set{ if(this.hGridLineStyle!=value){this.hGridLineStyle=value;this.Invalidate();} }
		}
		[Browsable(true),Category("Appearance"),DefaultValue(LineStyle.Solid),Description("The style of the vertical grid lines.")]
		public LineStyle VGridLineStyle{
			get{ return this.vGridLineStyle; }
			set{ if(this.vGridLineStyle!=value){this.vGridLineStyle=value;this.Invalidate();} }
		}
		/// <summary>
		/// These members only forward to the base; they hide the drop, validation, input method,
		/// layout direction and keyboard members from the property grid and editor member lists.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AllowDrop{
			get { return base.AllowDrop; }
			set { base.AllowDrop = value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new bool CausesValidation{
			get { return base.CausesValidation; }
			set { base.CausesValidation = value; }
		}
		/// <summary>
		/// No input method editor, matching a control that takes no keyboard input.
		/// </summary>
		protected override ImeMode DefaultImeMode{
			get { return ImeMode.Disable; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new ImeMode ImeMode{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override RightToLeft RightToLeft{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}
		[Browsable(false),Category("Behavior"),DefaultValue(false),Description("Indicates whether the user can use the TAB key to give focus to the control.")]
		public new bool TabStop{
			get{ return base.TabStop; }
			set { base.TabStop=value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler CausesValidationChanged{
			 add { base.CausesValidationChanged += value; }
			 remove { base.CausesValidationChanged -= value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event KeyEventHandler KeyUp{
			 add { base.KeyUp += value; }
			 remove { base.KeyUp -= value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event KeyEventHandler KeyDown{
			 add { base.KeyDown += value; }
			 remove { base.KeyDown -= value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event KeyPressEventHandler KeyPress{
			 add { base.KeyPress += value; }
			 remove { base.KeyPress -= value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler RightToLeftChanged{
			 add { base.RightToLeftChanged += value; }
			 remove { base.RightToLeftChanged -= value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler TabStopChanged{
			 add { base.TabStopChanged += value; }
			 remove { base.TabStopChanged -= value; }
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// One star of a StarSpace: its position and its size and brightness.
    /// </summary>
    internal class PaintRegion
    {
        internal float X;
        internal float Y;
        internal int Size;
        internal Color Color;
    }

    /// <summary>
    /// StarSpace's stars, timer and painting over black space: the stars drift as BackHorizontalSpeed and
    /// BackVerticalSpeed say, and the text crawls away in perspective over them.
    /// </summary>
    public partial class StarSpace
    {
        private Random random = new Random();

        /// <summary>
        /// Builds one star per NumberOfStars at random inside the content rectangle.
        /// </summary>
        private void InitializeStars()
        {
            Rectangle r = ContentRectangle;
            PaintRegion[] newStars = new PaintRegion[Math.Max(0, numberOfStars)];
            for (int i = 0; i < newStars.Length; i++)
            {
                int brightness = random.Next(96, 256);
                newStars[i] = new PaintRegion();
                newStars[i].X = r.X + (float)random.NextDouble() * Math.Max(0, r.Width - 1);
                newStars[i].Y = r.Y + (float)random.NextDouble() * Math.Max(0, r.Height - 1);
                newStars[i].Size = random.Next(4) == 0 ? 2 : 1;
                newStars[i].Color = Color.FromArgb(brightness, brightness, brightness);
            }
            stars = newStars;
            Invalidate();
        }

        /// <summary>
        /// One step unless frozen: the text moves on one pixel, the stars drift and wrap inside
        /// the content rectangle, and when the text has scrolled out the crawl starts again and
        /// TextRefresh is raised.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (frozen)
                return;
            position++;
            Rectangle r = ContentRectangle;
            PaintRegion[] current = stars;
            if (current != null && r.Width > 0 && r.Height > 0)
            {
                foreach (PaintRegion star in current)
                {
                    star.X = r.X + Wrap(star.X - r.X + backHorizontalSpeed, r.Width);
                    star.Y = r.Y + Wrap(star.Y - r.Y + backVerticalSpeed, r.Height);
                }
            }
            if (position > CrawlLength)
            {
                position = 0;
                OnTextRefresh(EventArgs.Empty);
            }
            Invalidate();
        }

        private static float Wrap(float value, int size)
        {
            value %= size;
            return value < 0 ? value + size : value;
        }

        /// <summary>
        /// The depth of the text plane in unscaled pixels: the far edge is that far beyond the
        /// near edge.
        /// </summary>
        internal int PlaneDepth
        {
            get
            {
                PointF[] p = GetPerspectivePoints();
                float farWidth = Math.Max(1, p[1].X - p[0].X);
                return (int)((p[2].Y - p[0].Y) * ClientRectangle.Width / farWidth);
            }
        }

        /// <summary>
        /// The position at which the last line has passed the far edge.
        /// </summary>
        internal int CrawlLength
        {
            get { return PlaneDepth + textLines.Count * Font.Height; }
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            pe.Graphics.FillRectangle(Brushes.Black, ClientRectangle);
            DrawingHelpers.DrawBorder(pe, ClientRectangle, borderStyle, borderSide, borderLineColor);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Rectangle r = ContentRectangle;
            if (r.Width < 1 || r.Height < 1)
                return;
            g.SetClip(r);
            PaintRegion[] current = stars;
            if (current != null)
            {
                foreach (PaintRegion star in current)
                    using (Brush brush = new SolidBrush(star.Color))
                        g.FillRectangle(brush, star.X, star.Y, star.Size, star.Size);
            }
            if (!charWidthsMeasured)
                MeasureCharWidths(g);
            PointF[] p = GetPerspectivePoints();
            float nearWidth = p[3].X - p[2].X, farWidth = p[1].X - p[0].X;
            float ratio = farWidth > 0 ? nearWidth / farWidth : 1;
            int depth = PlaneDepth;
            using (Brush brush = DrawingHelpers.CreateStyleBrush(r, foreColorStyle, ForeColor, foreColor2))
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                for (int i = 0; i < textLines.Count; i++)
                {
                    // The line's distance beyond the near edge, 0 to depth, and where it stands
                    // on the screen as the plane recedes: its width shrinks as 1 / distance.
                    float t = depth > 0 ? (position - i * Font.Height) / (float)depth : -1;
                    if (t < 0 || t > 1)
                        continue;
                    float z = 1 + t * (ratio - 1);
                    float s = ratio == 1 ? t : (1 - 1 / z) / (1 - 1 / ratio);
                    float y = p[2].Y + (p[0].Y - p[2].Y) * s;
                    // Across, the plane shrinks as 1 / distance and along it as 1 / distance², so
                    // the smaller of the two keeps the lines from running into each other.
                    float scale = nearWidth / z / ClientRectangle.Width;
                    scale = Math.Min(scale, scale / z);
                    if (Font.Size * scale < 1)
                        continue;
                    string line = GetLine(i);
                    float width = 0;
                    foreach (char c in line)
                        width += c < 256 ? charWidths[c] : charWidths['M'];
                    using (Font font = new Font(Font.FontFamily, Font.Size * scale, Font.Style))
                        g.DrawString(line, font, brush, ClientRectangle.X + (ClientRectangle.Width - width * scale) / 2, y - font.Height, format);
                }
            }
            g.ResetClip();
        }
    }
}

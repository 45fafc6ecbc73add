/*
 * Tests LabelPro's text placement, gradient text colour, vertical orientation, bevel lines and
 * border insets. Label builds a 200 x 60 label showing "Label" with a given alignment and
 * orientation, and Render draws it into a bitmap of the same size. Geometry is read through
 * GetTextRectangle and GetBevelLines, using a Graphics from CreateGraphics.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class LabelProTests
{
    static LabelPro Label(ContentAlignment align, Orientation orientation)
    {
        LabelPro label = new LabelPro();
        label.Size = new Size(200, 60);
        label.Text = "Label";
        label.TextAlign = align;
        label.Orientation = orientation;
        return label;
    }

    static Bitmap Render(LabelPro label)
    {
        Bitmap bitmap = new Bitmap(label.Width, label.Height);
        label.DrawToBitmap(bitmap, label.ClientRectangle);
        return bitmap;
    }

    [Fact]
    public void TextIsDrawnAtItsAlignmentInSolidOrGradientColour()
    {
        LabelPro label = Label(ContentAlignment.BottomRight, Orientation.Horizontal);
        label.ForeColor = Color.Red;
        label.ForeColorStyle = ColorStyle.Horizontal;
        label.ForeColor2 = Color.Blue;
        using (Graphics g = label.CreateGraphics())
        {
            // With bottom-right alignment and no border, the text rectangle's right and bottom
            // edges meet the client edges.
            Rectangle text = label.GetTextRectangle(g);
            Assert.Equal(label.ClientRectangle.Right, text.Right);
            Assert.Equal(label.ClientRectangle.Bottom, text.Bottom);
            Bitmap bitmap = Render(label);
            // A red-to-blue horizontal gradient must leave at least one reddish and one bluish
            // pixel in the text area; the 150 and 100 thresholds allow for antialiasing.
            bool reddish = false, bluish = false;
            for (int x = text.Left; x < text.Right; x++)
                for (int y = text.Top; y < text.Bottom; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    reddish |= c.R > 150 && c.B < 100;
                    bluish |= c.B > 150 && c.R < 100;
                }
            Assert.True(reddish && bluish);
        }
    }

    [Fact]
    public void VerticalTextTurnsItsRectangle()
    {
        LabelPro horizontal = Label(ContentAlignment.TopLeft, Orientation.Horizontal);
        LabelPro vertical = Label(ContentAlignment.TopLeft, Orientation.Vertical);
        using (Graphics g = horizontal.CreateGraphics())
        {
            // The vertical rectangle is the horizontal one with width and height swapped.
            Rectangle h = horizontal.GetTextRectangle(g), v = vertical.GetTextRectangle(g);
            Assert.Equal(h.Width, v.Height);
            Assert.Equal(h.Height, v.Width);
        }
    }

    [Fact]
    public void BevelLinesRunBesideTheTextLineHeightApart()
    {
        LabelPro label = Label(ContentAlignment.MiddleLeft, Orientation.Horizontal);
        label.BevelLineStyle = BevelLineStyle.Sunken;
        label.NumberOfBevelLines = 3;
        Rectangle text = new Rectangle(0, 20, 50, 20);
        Point[][] lines = label.GetBevelLines(text);
        Assert.Equal(3, lines.Length);
        // Sunken lines weigh 2 px, with a 1 px gap: 3 px apart, centred on the text's middle.
        Assert.Equal(new[] { 26, 29, 32 }, new[] { lines[0][0].Y, lines[1][0].Y, lines[2][0].Y });
        // Lines start LineEndMargin past the text's right edge at 50 and end at x = 199, the last
        // column of the 200 px label.
        Assert.Equal(50 + label.LineEndMargin, lines[0][0].X);
        Assert.Equal(199, lines[0][1].X);

        label.TextAlign = ContentAlignment.MiddleCenter;
        // Centred text gets three lines on each side, six in all.
        Assert.Equal(6, label.GetBevelLines(new Rectangle(75, 20, 50, 20)).Length);
        label.BevelLineStyle = BevelLineStyle.None;
        // With no bevel style, no lines are produced.
        Assert.Empty(label.GetBevelLines(text));
        label.BevelLineStyle = BevelLineStyle.Single;
        label.Orientation = Orientation.Vertical;
        label.TextAlign = ContentAlignment.TopCenter;
        // Vertical lines keep one X, and they start LineEndMargin below the text's bottom edge at
        // 30.
        Point[][] vertical = label.GetBevelLines(new Rectangle(90, 0, 20, 30));
        Assert.Equal(vertical[0][0].X, vertical[0][1].X);
        Assert.Equal(30 + label.LineEndMargin, vertical[0][0].Y);
    }

    [Fact]
    public void TheTextStaysInsideTheBorderOfEachStyle()
    {
        LabelPro label = Label(ContentAlignment.TopLeft, Orientation.Horizontal);
        using (Graphics g = label.CreateGraphics())
        {
            // The text moves in by the border width: 0 for none, 1 on each side for FixedSingle,
            // and 2 down for an etched border on the top side only.
            label.BorderStyle = BorderStyleEx.None;
            Assert.Equal(Point.Empty, label.GetTextRectangle(g).Location);
            label.BorderStyle = BorderStyleEx.FixedSingle;
            Assert.Equal(new Point(1, 1), label.GetTextRectangle(g).Location);
            label.BorderStyle = BorderStyleEx.Fixed3DEtched;
            label.BorderSide = BorderSide.Top;
            Assert.Equal(new Point(0, 2), label.GetTextRectangle(g).Location);
        }
    }
}

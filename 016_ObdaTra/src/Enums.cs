using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace ObdaTra
{
    /// <summary>
    /// How the progress bar texture should extend.
    /// </summary>
    public enum BackgroundTexture
    {
        /// <summary>
        /// The texture is the background image.
        /// </summary>
        Image,
        /// <summary>
        /// The texture is a solid coloured image.
        /// </summary>
        Solid,
        /// <summary>
        /// The texture is a vertical gradient of 2 colours.
        /// </summary>
        GradientV,
        /// <summary>
        /// The texture is a horizontal gradient of 2 colours.
        /// </summary>
        GradientH,
        /// <summary>
        /// The texture is generated from several colours.
        /// </summary>
        Tube
    }

    /// <summary>
    /// How the progress bar texture should extend.
    /// </summary>
    public enum BarTexture
    {
        /// <summary>
        /// The texture is the background image.
        /// </summary>
        Image,
        /// <summary>
        /// The texture is a single solid colour.
        /// </summary>
        Solid,
        /// <summary>
        /// The texture is a vertical gradient of 2 colours.
        /// </summary>
        GradientV,
        /// <summary>
        /// The texture is a horizontal gradient of 2 colours.
        /// </summary>
        GradientH,
        /// <summary>
        /// The texture is generated from several colours.
        /// </summary>
        Tube
    }

    /// <summary>
    /// The method of drawing a block.
    /// </summary>
    public enum BlockSize
    {
        /// <summary>
        /// The block width is derived from a fixed number of across the return value.
        /// </summary>
        Number,
        /// <summary>
        /// The block width is the same as a defined value.
        /// </summary>
        Width,
        /// <summary>
        /// The width is dervied from a fixed aspect of the return value.
        /// </summary>
        FixedAspect
    }

    /// <summary>
    /// Describes the direction of movement.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Forward is listed first, so it has the value zero and is what a new or unassigned
        /// Direction field holds; inserting a member before it changes that default and renumbers
        /// Reverse.
        /// </summary>
        Forward, Reverse
    }

    /// <summary>
    /// Describes where a gradient should stretch to draw over.
    /// </summary>
    public enum GradientExtent
    {
        /// <summary>
        /// The gradient stretches to the windows region.
        /// </summary>
        Window,
        /// <summary>
        /// The gradient styles are based on the control bounds.
        /// </summary>
        Block,
        /// <summary>
        /// The gradient styles are based on the bounds of the progress.
        /// </summary>
        Progress
    }

    /// <summary>
    /// The direction of the gradient.
    /// </summary>
    public enum GradientStyle
    {
        /// <summary>
        /// No gradient effect.
        /// </summary>
        None,
        /// <summary>
        /// Left to right gradient effect.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Symentrical left to centre to right gradient effect.
        /// </summary>
        HorizontalSymmetric,
        /// <summary>
        /// Top to bottom gradient effect.
        /// </summary>
        Vertical,
        /// <summary>
        /// Symentrical top to middle to bottom gradient effect.
        /// </summary>
        VerticalSymmetric,
        /// <summary>
        /// Top-left to bottom-right gradient effect.
        /// </summary>
        ForwardDiagonal,
        /// <summary>
        /// Bottom-left to top-right gradient effect.
        /// </summary>
        BackwardDiagonal,
        /// <summary>
        /// Centre outwards gradient effect using a rectangular path.
        /// </summary>
        PathRectangle,
        /// <summary>
        /// Centre outwards gradient effect using an ellipse path.
        /// </summary>
        PathEllipse
    }

    /// <summary>
    /// How the background image is displayed.
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// The image is scaled to fit.
        /// </summary>
        Fit,
        /// <summary>
        /// The image is placed at its original size in the center.
        /// </summary>
        Center,
        /// <summary>
        /// The image is scaled to fill the space while maintaining aspect.
        /// </summary>
        Fill,
    }

    /// <summary>
    /// Describes how a sentence should be aligned with another shape.
    /// </summary>
    public enum SentenceAlignment
    {
        /// <summary>
        /// The center of the sentence will be aligned to the center of another shape.
        /// </summary>
        Center,
        /// <summary>
        /// The start of the sentence will be aligned to the top or left of another shape.
        /// </summary>
        TopOrLeft,
        /// <summary>
        /// The end of the sentnece will be aligned to the bottom or right of another shape.
        /// </summary>
        BottomOrRight
    }

    /// <summary>
    /// Which method of writing the text should be chosen.
    /// </summary>
    public enum TextDisplay
    {
        /// <summary>
        /// Write text using a constant color.
        /// </summary>
        Constant,
        /// <summary>
        /// Write text using a constant color with a contrasting shadow effect.
        /// </summary>
        Contrast,
        /// <summary>
        /// Write text using a constant color with a shadow effect.
        /// </summary>
        Shadow,
        /// <summary>
        /// Write text using a different color depending on its position relative to a line.
        /// </summary>
        Select
    }

    /// <summary>
    /// The direction to move a text or image when writing.
    /// </summary>
    public enum TextMoveDirection : byte
    {
        /// <summary>
        /// The underlying type is byte, so these five members take the values zero to four, and a
        /// cast from a number outside that range still compiles and yields an unnamed value. None
        /// comes first so that an unassigned field means no movement; adding members must keep the
        /// count within 256, and reordering changes the stored number of each existing member.
        /// </summary>
        None, Up, Down, Left, Right
    }

    /// <summary>
    /// Describes the type of information that is being displayed.
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// Display a string description.
        /// </summary>
        Text,
        /// <summary>
        /// Display a percentage of a defined value.
        /// </summary>
        Percent,
        /// <summary>
        /// Display the number value.
        /// </summary>
        Value
    }

    /// <summary>
    /// The style of a control's border; the Fixed3D members match Border3DStyle.
    /// </summary>
    public enum BorderStyleEx
    {
        None, FixedSingle, Fixed3DAdjust, Fixed3DBump, Fixed3DEtched, Fixed3DFlat, Fixed3DRaised,
        Fixed3DRaisedInner, Fixed3DRaisedOuter, Fixed3DSunken, Fixed3DSunkenInner, Fixed3DSunkenOuter
    }

    /// <summary>
    /// The sides of a control on which its border is drawn; the values match Border3DSide.
    /// </summary>
    [Flags]
    [Editor(typeof(BorderSideEditor), typeof(UITypeEditor))]
    public enum BorderSide
    {
        Left = 1, Top = 2, Right = 4, Bottom = 8, All = Left | Top | Right | Bottom
    }

    /// <summary>
    /// A solid colour, or a gradient from the first colour to the second.
    /// </summary>
    [Editor(typeof(ColorStyleEditor), typeof(UITypeEditor))]
    public enum ColorStyle
    {
        Solid, Horizontal, Vertical
    }

    /// <summary>
    /// The dash style of a line.
    /// </summary>
    [Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
    public enum LineStyle
    {
        Solid, Dash, Dot, DashDot, DashDotDot
    }

    /// <summary>
    /// Whether a grid of cells is drawn over the content.
    /// </summary>
    public enum GridStyle
    {
        None, Lines
    }

    /// <summary>
    /// How the text of a marquee moves.
    /// </summary>
    public enum AnimationEffect
    {
        MoveLeft, MoveRight, MoveUp, MoveDown, Laser
    }

    /// <summary>
    /// Where a popup shows relative to its control.
    /// </summary>
    public enum PopupPosition
    {
        Bottom, Top, Left, Right, Center
    }

    /// <summary>
    /// A direction picked; the zones are laid out as on a numeric keypad.
    /// </summary>
    public enum DirectionType
    {
        None, Center, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight
    }

    /// <summary>
    /// The style of the lines drawn beside a label's text.
    /// </summary>
    public enum BevelLineStyle
    {
        None, Single, Raised, Sunken
    }

    /// <summary>
    /// A simple shape.
    /// </summary>
    [Editor(typeof(ShapeTypeEditor), typeof(UITypeEditor))]
    public enum ShapeType
    {
        Rectangle, Ellipse, Triangle, Rhombus
    }
}

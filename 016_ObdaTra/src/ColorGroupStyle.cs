namespace ObdaTra
{
    /// <summary>
    /// Specifies styles available for the ColorGroup.
    /// </summary>
    public enum ColorGroupStyle : byte
    {
        /// <summary>
        /// Specifies no style.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies the control draws text in bold.
        /// </summary>
        BoldText = 1,
        /// <summary>
        /// Specifies the control draws underlined text.
        /// </summary>
        UnderLine = 2,
        /// <summary>
        /// Specifies the control draws a frame line.
        /// </summary>
        FrameLine = 3
    }
}

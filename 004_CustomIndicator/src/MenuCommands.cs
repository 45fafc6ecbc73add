using System.Collections;

/// <summary>
/// Holds the caption-to-code table that Form1 fills on first use.
/// </summary>
internal class MenuCommands
{
	// Maps context menu item names to command codes.
	internal static Hashtable CommandCodes;
}

namespace GalviTec.NET.Event
{
    /// <summary>
    /// Handles the event with necessary information when any toolbar item is clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The argument of the event.</param>
    public delegate void ToolbarItemClickedEventHandler(object sender, ToolbarItemClickedEventArgs e);
}

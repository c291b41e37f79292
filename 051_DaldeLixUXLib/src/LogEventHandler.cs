namespace DaldeLix.UXLib
{
    /// <summary>Handler for log events raised by the console.</summary>
    public delegate void LogEventHandler( object sender, LogEventHandlerArgs e );
}

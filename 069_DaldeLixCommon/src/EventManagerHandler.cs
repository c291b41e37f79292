namespace DaldeLix.Common
{
    /// <summary>
    /// Defines a prototype for what the handler should look like in order to ensure that the delegate knopws what the 
    /// delegate signature should be.
    /// </summary>
    /// <param name="sender">The sender of this delegate.</param>
    /// <param name="e">This is a derivative of EventManagerArgs that contains the custom parameters.</param>
    public delegate void EventManagerHandler(object sender, EventManagerArgs e);
}

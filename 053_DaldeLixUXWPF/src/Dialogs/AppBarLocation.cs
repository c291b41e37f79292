namespace DaldeLix.UX.WPF.Dialogs
{
    public enum AppBarLocation
    {
        /// <summary>
        /// Docked to the left of the system (ABEdge.Left)
        /// </summary>
        Left,
        
        /// <summary>
        /// Docked to the top of the system (ABEdge.Top)
        /// </summary>
        Top,
        
        /// <summary>
        /// Docked to the right of the system (ABEdge.Right)
        /// </summary>
        Right,
        
        /// <summary>
        /// Docked to the bottom of the system (ABEdge.Bottom)
        /// </summary>
        Bottom
    }
}

namespace Vision.Forms.Controls
{
    /// <summary>
    ///	Alert type 
    /// </summary>
    public enum EErrorProviderAlert
    {
        /// <summary>
        /// Shows Ballon
        /// </summary>
        Ballon, 
        /// <summary>
        /// Make blink
        /// </summary>
        Blink
    } 
}

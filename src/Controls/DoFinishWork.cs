namespace Vision.Forms.Controls
{
    /// <summary>
    /// Represents a delegate to do something
    /// </summary>
    public delegate void DoFinishWork();

}

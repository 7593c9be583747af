namespace CalmeTix
{
    /// <summary>
    /// The phone's status bar, implemented by the platform.
    /// </summary>
    public interface IStatusBar
    {
        int GetHeight();
    }
}

public static class Constants
{
    /// <summary>
    /// Set when the death screen's Get lives leaves the run.
    /// </summary>
    public static bool isFromGameOver;
}

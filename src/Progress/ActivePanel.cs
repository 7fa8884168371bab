namespace belmeTix.AppCommon.Progress
{
    /// <summary>
    /// The panel the progress dialog shows.
    /// </summary>
    public enum ActivePanel
    {
        Progress,
        LogItemView
    }
}

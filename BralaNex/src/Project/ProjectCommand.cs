namespace BralaNex.Project
{
    /// <summary>
    /// ProjectControl 透過 projectEvent 要主視窗做的事。
    /// </summary>
    public enum ProjectCommand
    {
        loadText,
        hideMe,
        storeText,
        closeProject,
    }
}

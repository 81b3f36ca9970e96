namespace RalvoTia.Backend
{
    /// <summary>
    /// Hooks the UI sets so the backend can open overlays, scroll and close the app without knowing
    /// the views.
    /// </summary>
    public static class CustomWindowProvider
    {
        public static Action<EditableViewModel> ModifyEditableVM;
        public static Action AutoScrollToEnd;
        public static Action CloseDesktopApp;
        public static bool IsMobile { get; set; }
    }
}

// Stand-in for DevComponents DotNetBar's LocalizationKeys: the keys of the library's own texts
// (message box buttons, MDI system menu, customize menu) and the event through which the program
// supplies them. The stand-in's message boxes and menus are the Windows Forms ones, whose texts
// come from the system, so the event is not raised.
namespace DevComponents.DotNetBar
{
    public static class LocalizationKeys
    {
        public const string MessageBoxOkButton = "messagebox_ok";
        public const string MessageBoxCancelButton = "messagebox_cancel";
        public const string MessageBoxAbortButton = "messagebox_abort";
        public const string MessageBoxYesButton = "messagebox_yes";
        public const string MessageBoxNoButton = "messagebox_no";
        public const string MessageBoxCloseButton = "messagebox_close";
        public const string MdiSystemItemMenuRestore = "mdisystemitem_restore";
        public const string MdiSystemItemMenuMove = "mdisystemitem_move";
        public const string MdiSystemItemMenuSize = "mdisystemitem_size";
        public const string MdiSystemItemMenuMinimize = "mdisystemitem_minimize";
        public const string MdiSystemItemMenuMaximize = "mdisystemitem_maximize";
        public const string MdiSystemItemMenuClose = "mdisystemitem_close";
        public const string MdiSystemItemMenuNext = "mdisystemitem_next";
        public const string CustomizeItemTooltip = "customizeitem_tooltip";
        public const string CustomizeItemAddRemove = "customizeitem_addremove";

#pragma warning disable 67
        public static event DotNetBarManager.LocalizeStringEventHandler LocalizeString;
#pragma warning restore 67
    }

    public class LocalizeEventArgs : System.EventArgs
    {
        public LocalizeEventArgs(string key, string localizedValue)
        {
            Key = key;
            LocalizedValue = localizedValue;
        }

        public string Key { get; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }
}

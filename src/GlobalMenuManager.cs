/*
 * Holds one application-wide DevExpress menu manager that callers can assign and read anywhere.
 * Until one is assigned, every read builds and returns a new SkinMenuManager from the default look
 * and feel, without storing it.
 */
using DevExpress.Utils.Menu;
using DevExpress.LookAndFeel;

namespace OrderEntryControls
{
    public static class GlobalMenuManager
    {
        private static IDXMenuManager _menuManager;

        public static IDXMenuManager MenuManager
        {
            get {
                if (_menuManager == null) {
                    return new SkinMenuManager(
                              UserLookAndFeel.Default.ActiveLookAndFeel);
                }
                else {
                    return _menuManager;
                }
            }
            set {
                _menuManager = value;
            }
        }
    }
}

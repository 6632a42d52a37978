using System.Windows.Forms;

namespace CommonTypes
{
    /// <summary>
    /// A plug-in part that adds its own entries to the host's menu, and takes them away again.
    /// </summary>
    public interface IMenuAddOn
    {
        void Install(MenuStrip menu);
        void UnInstall(MenuStrip menu);
    }
}

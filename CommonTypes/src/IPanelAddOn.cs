using System.Collections;
using System.Windows.Forms;

namespace CommonTypes
{
    /// <summary>
    /// A plug-in part that adds its controls to a panel of the host at the given place, and shares
    /// the host's parameter table with the plug-in's processing.
    /// </summary>
    public interface IPanelAddOn
    {
        void Install(Panel form, int top, int left, ref Hashtable param);
        void UnInstall(Panel form);
    }
}

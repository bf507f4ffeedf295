/*
 * Four named modes; implicit values run from Default 0 to OldKeys 3.
 */
using System.Resources;

namespace UwpToolUpgrader.Localization
{
    public enum ViewMode
    {
        Default,
        FullKeys,
        LastPart,
        OldKeys
    }
}

/*
 * Names two dialog modes, with the web view mode numbered zero.
 */
using UnityEngine;

#region enumerations
namespace NativeDialogModes
{
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE = 0,
        FAST_APP_SWITCH_SHARE_DIALOG,
    }
}
#endregion enumerations

using UnityEngine;

public class MenuScreen : MonoBehaviour
{
    public class DialogInfo
    {
        public enum DialogButtonsType
        {
            Ok,
        }

        public string title;
        public string message;
    }

    public delegate void NonScrollViewGUIHandler(bool handleTap);

    /// <summary>
    /// Raised from OnGUI; handleTap is false while a dialog is open.
    /// </summary>
    public event NonScrollViewGUIHandler OnNonScrollViewGUI;

    public Rect dialogRect;
    public Rect dialogOkRect;

    DialogInfo dialog;

    public void ShowDialog(string title, string message, DialogInfo.DialogButtonsType buttonsType)
    {
        dialog = new DialogInfo { title = title, message = message };
    }

    void OnGUI()
    {
        bool handleTap = dialog == null;
        if (!handleTap)
        {
            // Drawn first so that the dialog takes the tap before the screen under it.
            GUI.Label(Tools.ScaleRect(dialogRect, true), dialog.title + ": " + dialog.message, new GUIStyle());
            if (AudioController.ButtonSound(Tools.ScaleRect(dialogOkRect, true), "Ok"))
            {
                dialog = null;
            }
        }
        if (OnNonScrollViewGUI != null)
        {
            OnNonScrollViewGUI(handleTap);
        }
    }
}

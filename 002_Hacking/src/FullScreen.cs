/*
 * Puts the app into full screen or back to a window and swaps which of the two buttons is shown.
 * The static isFullScreen flag is kept in step with the last request.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour
{
    public GameObject enterFullscreenBtn;
    public GameObject exitFullscreenBtn;
    public GameObject fullscreenNotSupportedText;
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads. It records what was last
    /// requested, not what Unity reports.
    /// </summary>
    public static bool isFullScreen;
    
    public void enterfullscreen()
    {
        // Screen.fullScreen is read back just below, so the notice shows whenever the platform
        // kept windowed mode.
        Screen.fullScreen = true;
        // Si la plataforma no deja pasar a pantalla completa se avisa
        fullscreenNotSupportedText.SetActive(!Screen.fullScreen);
        exitFullscreenBtn.SetActive(true);
        enterFullscreenBtn.SetActive(false);
        isFullScreen = true;
    }

    public void exitfullscreen()
    {
        Screen.fullScreen = false;
        exitFullscreenBtn.SetActive(false);
        enterFullscreenBtn.SetActive(true);

        // Unlike enterfullscreen, this leaves the not-supported text as it was.
        isFullScreen = false;
    }
}

using UnityEngine;

public class FullScreen : MonoBehaviour
{
    public GameObject enterFullscreenBtn;
    public GameObject exitFullscreenBtn;
    public GameObject fullscreenNotSupportedText;
    public static bool isFullScreen;
    
    public void enterfullscreen()
    {
        exitFullscreenBtn.SetActive(true);
        enterFullscreenBtn.SetActive(false);
        isFullScreen = true;
    }

    public void exitfullscreen()
    {
        exitFullscreenBtn.SetActive(false);
        enterFullscreenBtn.SetActive(true);

        isFullScreen = false;
    }
}

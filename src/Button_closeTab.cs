/*
 * Button handlers: hide the settings panel and restore normal time scale, or restore time, reset
 * ad state when no ad was shown, and load scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_closeTab : MonoBehaviour
{
    public GameObject SettingsTab;
    void Start()
    {
        
    }

    public void CloseTab() {
        SettingsTab.SetActive(false);
        Time.timeScale = 1;
    }

    public void BackToMainMenu()
    {
        Time.timeScale = 1;

        if (!globalAdsStatus.isAdWasShown)
        {
            globalAdsStatus.Set_AdApp_UNInitialized();
        }

        SceneManager.LoadScene(1);
    }
}

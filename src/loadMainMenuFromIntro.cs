using UnityEngine;
using UnityEngine.SceneManagement;
public class loadMainMenuFromIntro : MonoBehaviour
{
    public float timerVal = 10.0f;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        timerVal -= Time.deltaTime;
        // Loads scene 1 once the timer, counted down in scaled time, drops below zero.
        if (timerVal < 0) {
            SceneManager.LoadScene(1);
        }
    }
}

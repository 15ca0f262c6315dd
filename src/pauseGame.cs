/*
 * Pauses or resumes scaled game time: timeScale 0 stops it, 1 restores it.
 */
using UnityEngine;

using UnityEngine.Events;

public class pauseGame : MonoBehaviour
{
   
     
    public void PauseG(bool isP){
        if (isP){
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
        
    }

    
}

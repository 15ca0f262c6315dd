 
/*
 * Counts a delay down each frame and fires OnTimerEnded once when it runs out. Start picks the
 * first delay from the shared global_adsLimiter state, StartTimer sets a new delay and counts
 * again, and StopTimer and ResumeTimer pause and continue.
 */
using UnityEngine.Events;
using UnityEngine;

public class ads_timerClass : MonoBehaviour
{
   
    private float TimeWork;
     
    public UnityEvent OnTimerEnded;
    
    [Header("Использовать рандомное время?")]
    public bool useRandStartTime; 

    public bool countTime = true;
    public float StartTime = 60f;

    public float RandMinTime = 60f;
    public float RandMaxTime = 65f;
    
    [Header("Заплатка. Время холодного первого показа")]     
    public float StartTime_cold = 300f;

     

    void Start()
    {
        
        // With no shows left TimeWork stays 0, so while countTime is true the first Update fires
        // OnTimerEnded at once.
        if (global_adsLimiter.adsCountSummary > 0)
        { 
            if (global_adsLimiter.firstPass == true && useRandStartTime == true)
            {
                TimeWork = Random.Range(RandMinTime, RandMaxTime); //для первого запуска устанавливаем случайное значение
            }
            else if (global_adsLimiter.firstPass == true && useRandStartTime == false)
            {
                TimeWork = StartTime; //для первого запуска устанавливаем заданное время
            }
            else if (global_adsLimiter.firstPass == false)
            {
                // firstPass turns false once ads_instetitUNIT sees an ad closed.
                TimeWork = StartTime_cold; //для последующих запусков устанавливаем время холодного показа
            }
        
        }

    }
    // Update is called once per frame
    void Update()
    {
        
        
        if (countTime == true){
            if (TimeWork > 0){
                TimeWork -= Time.deltaTime;
            } else {
                // Firing happens on the frame after TimeWork drops to zero or below, e.g. 0.01
                // minus a 0.02 step gives -0.01; clearing countTime keeps it from firing twice.
                countTime = false;
                OnTimerEnded.Invoke();
            }
        }
    }

    public void StartTimer(float TimeVal){
        TimeWork = TimeVal;
        countTime = true;

        Debug.Log("Время таймера: " + TimeWork);
    }
    public void StopTimer(){
        countTime = false;
    }
    public void ResumeTimer(){
        countTime = true;
    }
}

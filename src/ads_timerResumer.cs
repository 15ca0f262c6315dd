/*
 * Restarts an ads_timerClass countdown with a delay chosen by how many times ResetTimer has run.
 * Start fixes up to three delays once, each a constant or a random value between its min and max.
 * Every ResetTimer call picks one by attempt number and then counts that attempt.
 */
using UnityEngine.Events;
using UnityEngine;

public class ads_timerResumer : MonoBehaviour
{
    //таймер при попытке показать, что не было

    private float result_timer1;

    [Space]
    public float Use1_const_val = 30;
    public bool Use1=true; //или чек

    [Space]
    public bool Use1_const=true;
    [Space]
     public float Use1_min=30;
    public float Use1_max=40;

    private float result_timer2;

    public float Use2_const_val = 30;
    public bool Use2=true; //или чек

    public bool Use2_const=true;
    public float Use2_min=30;
    public float Use2_max=40;

    private float result_timer3;

    public float Use3_const_val = 30;
    public bool Use3=true; //или чек

    public bool Use3_const=true;
    public float Use3_min=30;
    public float Use3_max=40;

    private int popitka_current = 0;

    /// <summary>
    /// ResetTimer calls StartTimer on it, which sets the new delay and turns counting back on.
    /// </summary>
    public ads_timerClass adsTimer;
    // Start is called before the first frame update
    void Start()
    {
        // A delay whose UseN flag is off stays 0.
        if (Use1 == true){
            if (Use1_const == true){
                result_timer1 = Use1_const_val;
            } else {
                result_timer1 = Random.Range(Use1_min, Use1_max);
            }
        }

        if (Use2 == true){
            if (Use2_const == true){
                result_timer2 = Use2_const_val;
            } else {
                result_timer2 = Random.Range(Use2_min, Use2_max);
            }
        }

        if (Use3 == true){
            if (Use3_const == true){
                result_timer3 = Use3_const_val;
            } else {
                result_timer3 = Random.Range(Use3_min, Use3_max);
            }
        }
    }

    public void ResetTimer(){
        // Attempt 0 always uses the first delay, even with Use1 off, in which case it is 0 and the
        // timer ends on the next frame.
        if (popitka_current == 0){
            adsTimer.StartTimer(result_timer1);
            Debug.Log("Номер попытки: " + popitka_current);
        } else if (popitka_current == 1){
            if (Use2 == true){
                adsTimer.StartTimer(result_timer2);
            } else {
                adsTimer.StartTimer(result_timer1);
            }
            Debug.Log("Номер попытки: " + popitka_current);
            
        } else if (popitka_current == 2){

            // From attempt 2 on, the last enabled delay wins: with Use2 off and Use3 on, attempts
            // 0, 1, 2, 3 get delays 1, 1, 3, 3.
            if (Use3 == true){
                adsTimer.StartTimer(result_timer3);
            } else if (Use2 == true){
                adsTimer.StartTimer(result_timer2);
            } else {
                adsTimer.StartTimer(result_timer1);
            }
            Debug.Log("Номер попытки: " + popitka_current);

        } else if (popitka_current >= 3 ){

            if (Use3 == true){
                adsTimer.StartTimer(result_timer3);
            } else if (Use2 == true){
                adsTimer.StartTimer(result_timer2);
            } else {
                adsTimer.StartTimer(result_timer1);
            }
            Debug.Log("Номер попытки: " + popitka_current + " Это после трех попыток следующее. "); //кол-во попыток будет каждый раз увеличиваться

        }
        // The count never resets, so every call after the third goes through the last branch.
        popitka_current+=1;
    }
}

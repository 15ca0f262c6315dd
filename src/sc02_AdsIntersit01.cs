using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Shows one interstitial after timeToShow seconds of play. The whole setup runs only while the
/// shared ad status reports false.
/// </summary>
public class sc02_AdsIntersit01 : MonoBehaviour
{

    private InterstitialAd interstitial; 

    private float Timer; 
    private float timeToShow;
    public float timeToShow1 = 60.0f;
    bool isTimerWorking = true;
    private void Start()
    {   
        // Copied once in Start, so later edits to timeToShow1 have no effect in this scene.
        timeToShow = timeToShow1; //время до показа рекламы 
         
        // Initialize, load and mark initialized happen together, so a later instance of this
        // script skips all three.
        if (globalAdsStatus.GetAdApp_Status() == false) {  
            InitializeAds();  
            InitAndLoad_Interstit();
            globalAdsStatus.Set_AdApp_Initialized(); 
        } 
    } 
    void Update()
    {
        if (isTimerWorking){ //если таймер работает
            CountTime();  //считаем время
        }
    }
    void InitializeAds(){
        string appID = "YOUR_ADMOB_APP_ID"; //AndroidAppID
        MobileAds.Initialize(appID);  
    }
     void InitAndLoad_Interstit()
    {   
        string interstitial_id = "YOUR_ADMOB_INTERSTITIAL_ID_1"; //AndoridInterstitId

        interstitial = new InterstitialAd(interstitial_id); 
          
        AdRequest request = new AdRequest.Builder().Build(); 
        interstitial.LoadAd(request);  
  
        interstitial.OnAdLoaded += this.HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += this.HandleOnAdOpened;
        interstitial.OnAdClosed += this.HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
         
        
    }
    void ShowAd()
    { 
        if (interstitial != null && interstitial.IsLoaded()) //в повторной сцене реклама не создавалась
        { 
            interstitial.Show(); 
        }   
    }
    /// <summary>
    /// Timer adds scaled time, so it stops while timeScale is 0. The timer is switched off before
    /// ShowAd, so the show is tried only once. If the ad has not loaded by then, it is not retried.
    /// </summary>
    void CountTime(){
        Timer += Time.deltaTime; 
        if (Timer >= timeToShow){ //если прошло нужное нам количество времени 
            isTimerWorking = false; //выключаем таймер
            
             
            
             
            ShowAd();  //то показываем рекламу 
        }
    }
    
        
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        globalAdsStatus.Set_AdApp_InitFail(); //то запоминаем что сегодня ошибка загрузки рекламы и больше сегодня не надо пытаться
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    { 
        //по факту открытия рекламы - запомнить факт открытия
        globalAdsStatus.isAdWasShown = true; 
        // HandleOnAdClosed sets timeScale back to 1, not to any value it had before the ad.
        Time.timeScale = 0; // и запустить игру на паузу. 
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    { 
        Time.timeScale = 1; 
        // The ad object is dropped after one show. Showing again takes a new
        // InitAndLoad_Interstit.
        interstitial.Destroy();
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
    }
}

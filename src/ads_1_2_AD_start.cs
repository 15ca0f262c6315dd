using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Same one-shot timed interstitial as sc02_AdsIntersit01. Here only the SDK initialization depends
/// on the shared status.
/// </summary>
public class ads_1_2_AD_start : MonoBehaviour
{

    private InterstitialAd interstitial; 

    private float Timer; 
    private float timeToShow;
    public float timeToShow1 = 60.0f;
    bool isTimerWorking = true;
    private void Start()
    {   
        timeToShow = timeToShow1; //время до показа рекламы
         
        if (globalAdsStatus.GetAdApp_Status() == false) { //если сегодня еще не было показов и не было ошибки показа рекламы
            InitializeAds();
            }
         
            // Runs whatever the status is, so interstitial always exists before Update can reach
            // ShowAd.
            InitAndLoad_Interstit();
            // Called on every Start, not only when initialization ran above.
            globalAdsStatus.Set_AdApp_Initialized(); //устанавливаем флаг, что сегодня уже идет процесс показа
         

         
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
      

           string interstitial_id = "YOUR_ADMOB_INTERSTITIAL_ID_2"; //AndoridInterstitId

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
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
 
       
       
    }
    void CountTime(){
        Timer += Time.deltaTime;
        
        // Uses scaled time. With timeToShow1 = 60, the show is tried once after about 60 s of
        // unpaused play and never again in this scene.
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
           
        // The pause lasts until HandleOnAdClosed sets timeScale back to 1.
        Time.timeScale = 0; // и запустить игру на паузу. 
    }

     

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    { 
        Time.timeScale = 1;
      

        // After Destroy, this ad cannot be shown again without a new load.
        interstitial.Destroy();

    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
    }
}

using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Events;

/// <summary>
/// Interstitial set up in the inspector. It loads on request, reports through UnityEvents, and each
/// close spends one unit of the shared ad budget.
/// </summary>
public class ads_instetitUNIT : MonoBehaviour {


    [Header("Пояснения к баннеру")]
    public string bannerInfo;
    public string bannerNameInAdmob;
    public string bannerAppstoreName;
    
    [Header("Настройки баннера")]
    public bool isTesting;

    [Header("Айди баннера")]
    public string bannerID;
    string banner_id_test = "ca-app-pub-3940256099942544/1033173712";
    string bannerID_WORK; //в этой же переменной проиходит замена на тест id


     private InterstitialAd interstitial;


    public bool isAdLoaded;
    public UnityEvent onAdLoaded;
    public UnityEvent onAdFailed;
    public UnityEvent onAdShowEnded; //закрылось окно


    public void loadADS(){
        // No request is made once the budget reaches 0, so interstitial stays null if it was never
        // loaded.
        if (global_adsLimiter.adsCountSummary > 0){
            RequestInterstitial();
        }
        
    }
    public void showADS(){
         
       
            // Needs an earlier loadADS call, because interstitial is null until
            // RequestInterstitial has run.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        

         
    }

    void RequestInterstitial()
    {
         
        // isTesting picks the built-in id over bannerID. It is read again on every request.
        if (isTesting == true){
            bannerID_WORK = banner_id_test;
        } else {
            bannerID_WORK = bannerID;
        }
        
        if (interstitial != null){
            interstitial.Destroy(); //удалить прошлую рекламу перед новой
        }
        interstitial = new InterstitialAd(bannerID_WORK);
        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad ;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleOnAdOpened ;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleOnAdClosed ;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        
    }

    //новые события
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        // The flag is set before the event, so listeners already see it as true.
        isAdLoaded = true;
        onAdLoaded.Invoke();
        

    }


    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        onAdFailed.Invoke();
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        onAdShowEnded.Invoke();


        // Cleared on any close. From then on, ads_timerClass uses StartTime_cold on every later
        // Start.
        global_adsLimiter.firstPass = false; //это в любом случае - просто меняем на False - это только для самого первого запуска реклам в игре на каждый день.

        // Counted only on close, so a failed load costs nothing. With the default of 4, four
        // closes stop loadADS from requesting.
        global_adsLimiter.adsCountSummary-=1; //уменьшаем кол-во возможных рекламных показов на 1
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
    }
}

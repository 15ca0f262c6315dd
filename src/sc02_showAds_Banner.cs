/*
 * Loads and shows a 400 by 100 banner at the bottom of the screen when the scene starts;
 * DestroyBanner removes it.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;



public class sc02_showAds_Banner : MonoBehaviour 
{
    private BannerView mainBanner;
     
    private void Start()
    {
        RequestBanner();
    }
    private void RequestBanner()
    {
        string banner_id = "ca-app-pub-3940256099942544/6300978111";
        AdSize banner_size = new AdSize(400,100); //размер баннера
        mainBanner = new BannerView(banner_id, banner_size, AdPosition.Bottom);
       
        
        AdRequest request = new AdRequest.Builder().Build();

        mainBanner.LoadAd(request);
        // Show is called right after LoadAd, without waiting for a loaded event.
        mainBanner.Show();
        
    }
    
    public void DestroyBanner(){
        // Needs Start to have created mainBanner first.
        mainBanner.Destroy();
    }
        
}

/*
 * Creates a Java plugin object on Awake to request an interstitial, then polls it every frame and
 * shows the ad once it has loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{

 static AdmobInterstitial s_Controller   = null;
 static AndroidJavaObject jo;

 static int  iTime = 0;

public bool canShowInterstitial=true;

   public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";

 public virtual void Awake ()
 {
     s_Controller = this;

    jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
    jo.Call("playintads",InterUnit_Id);

 }
public virtual void Update ()
 {
     if (jo.Call<bool>("isInterstitialLoaded") )
     {          if(canShowInterstitial){
                   // The flag is cleared before displaying, so later frames won't show the ad
                   // again until something sets this public field back to true.
                   canShowInterstitial = false;
                   jo.Call("displayInterstitial");
           }
     }
}

}

/*
 * Sets up analytics when the scene starts: it initializes the DataEye connector, configures
 * AppsFlyer with a key and app ID, and asks AppsFlyer for conversion data. Static helpers let any
 * code report a purchase event without holding a reference to this component.
 */
using System;
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class StartUp : MonoBehaviour
{
    private readonly string AppsFlyerKey = "YOUR_APPSFLYER_DEV_KEY";
    private readonly string AppsFlyerPackageName = "YOUR_APP_ID";
    private readonly bool AppsFlyerIsDebug = true;
    private readonly bool AppsFlyerIsSandbox = true;

    private void Start()
    {
        SdkConectorDataEye.Init();
        AppsFlyer.setAppsFlyerKey(this.AppsFlyerKey);
        AppsFlyer.setIsDebug(true);
        AppsFlyer.setAppID(this.AppsFlyerPackageName);
        // This runs after the key and app ID are set, and the three strings name the receiving
        // object and its success and error callback methods.
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
    }

    // Update is called once per frame
    private void Update()
    {
    }
    
    public static void af_purchase(string af_revenue)
    {
        print("AppsFlyer  af_purchase ");
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // The revenue goes through unchanged as a string in a one-entry dictionary, with no
        // parsing or checking here.
        eventValue.Add("af_revenue", af_revenue);
        AppsFlyer.trackRichEvent("af_purchase", eventValue);
    }

    public static void af_level_achieved(string af_level, string af_score)
    {

    }

    public static void af_complete_registration(string mCount)
    {

    }

    public static void af_tutorial_completion(string af_content_id)
    {

    }
}

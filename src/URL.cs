/*
 * Returns the link strings the game opens for its own store page, its privacy policy, the
 * developer's other apps and several related titles. Every getter except PrivacyPolicyURL starts
 * from a default, replaces it when Initializer.platformMode is iOS or Android, and returns the
 * result. The methods keep no state, so they can be called in any order.
 */
using UnityEngine;

/// <summary>
/// ストアなどのURLの設定
/// </summary>
public class URL
{
    //ゲームストアURL
    public static string GetStoreURL()
    {
        // This default is returned whenever platformMode is neither iOS nor Android. It differs
        // from the Android branch value, so setting platformMode to Android changes the link.
        string storeURL =
                "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeCatsBakery";
        
        // The comparison runs on each call, so a change to Initializer.platformMode at runtime
        // affects the very next call.
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            // On iOS the store link is the same developer page that OtherAppURL returns for iOS.
            storeURL = "https://itunes.apple.com/cn/developer/shanghai-dalvinor-network-technology-co-ltd/id1301127152";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            storeURL = "https://www.taptap.com/developer/23888/review";
        }
        // The result is the default, the iOS value or the Android value, all string literals, so
        // it is never null.
        return storeURL;
    }
    
    //プライバシーポリシーURL
    public static string PrivacyPolicyURL()
    {
        // Returned for every platform, with no branch on platformMode.
        return "https://www.publisher.example/static/PrivacyPolicy.html";
    }

    //他アプリURL
    public static string OtherAppURL()
    {
        // Here the default equals the Android value, so only iOS changes the result.
        string otherAppURL =
            "https://www.taptap.com/developer/23888";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            otherAppURL = "https://itunes.apple.com/cn/developer/shanghai-dalvinor-network-technology-co-ltd/id1301127152";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            otherAppURL = "https://www.taptap.com/developer/23888";
        }
        return otherAppURL;
    }
    
    //HelpTheCat4URL
    public static string HelpTheCat4URL()
    {
        // From here down, each getter follows the same pattern. The default and the Android value
        // are identical, so only iOS yields a different link, and any other platformMode returns
        // the Android one.
        string HelpTheCat4URL =
                "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPyramid";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            HelpTheCat4URL = "https://itunes.apple.com/jp/app/-/id1423408500?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            HelpTheCat4URL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPyramid";
        }
        return HelpTheCat4URL;
    }
    
    //HelpTheCat3URL
    public static string HelpTheCat3URL()
    {
        string HelpTheCat3URL =
            "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatForest";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            HelpTheCat3URL = "https://itunes.apple.com/jp/app/-/id1414699512?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            HelpTheCat3URL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatForest";
        }
        return HelpTheCat3URL;
    }
    
    //HelpTheCat2URL
    public static string HelpTheCat2URL()
    {
        string HelpTheCat2URL =
            "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPirate";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            HelpTheCat2URL = "https://itunes.apple.com/jp/app/-/id1410559618?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            HelpTheCat2URL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPirate";
        }
        return HelpTheCat2URL;
    }
    
    //HelpTheCat1URL
    public static string HelpTheCat1URL()
    {
        string HelpTheCat1URL =
            "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            HelpTheCat1URL = "https://itunes.apple.com/jp/app/-/id1396907693?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            HelpTheCat1URL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
        }
        return HelpTheCat1URL;
    }
    
    //CatHouseURL
    public static string CatHouseURL()
    {
        string CatHouseURL =
            "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            CatHouseURL = "https://itunes.apple.com/jp/app/-/id1387701678?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            CatHouseURL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
        }
        return CatHouseURL;
    }
    
    //YandereURL
    public static string YandereURL()
    {
        string YandereURL =
            "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            YandereURL = "https://itunes.apple.com/jp/app/-/id1366842082?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            YandereURL = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
        }
        return YandereURL;
    }
    
    //VelreBexURL
    public static string VelreBexURL()
    {
        string VelreBexURL =
            "https://play.google.com/store/apps/details?id=com.velrebex.DetectiveHiyoko";
        
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            VelreBexURL = "https://itunes.apple.com/jp/app/-/id1261720146?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            VelreBexURL = "https://play.google.com/store/apps/details?id=com.velrebex.DetectiveHiyoko";
        }
        return VelreBexURL;
    }
}

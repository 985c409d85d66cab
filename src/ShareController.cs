using UnityEngine;

/// <summary>
/// Share button of the menu.
/// </summary>
public class ShareController : MonoBehaviour {

    public void OnClickShare() {
        SocialConnector.SocialConnector.Share(string.Empty, URL.GetStoreURL());
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class EndAnimationController : MonoBehaviour {

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Called from an animation event at the end of the ending.
    /// </summary>
    public void SetSoundFinish() {
        Sound.PlaySE("Owari");
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of every screen, room, detail and pop-up controller: Start runs OnActiveLayout as a
/// coroutine, and ChangeScene moves to another scene under the black-out fade.
/// </summary>
public class LayoutController : MonoBehaviour {

    void Start() {
        StartCoroutine(OnActiveLayout());
    }

    public virtual IEnumerator OnActiveLayout() {
        yield return null;
    }

    /// <summary>
    /// Fades to black, loads the scene while the screen is black, then fades back.
    /// </summary>
    public static void ChangeScene(string _sceneName) {
        BlackOutController.ToBlack(delegate () {
            SceneManager.LoadScene(_sceneName);
            BlackOutController.FromBlack();
        });
    }
}

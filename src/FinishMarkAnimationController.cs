/*
 * Plays the Owari sound effect when SetSE is invoked, and does nothing else.
 */
using UnityEngine;

public class FinishMarkAnimationController : MonoBehaviour {
    void SetSE() {
        Sound.PlaySE("Owari");
    }
}

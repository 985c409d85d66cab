/*
 * A falling paper piece. Start picks a random sideways drift and tweens the piece 1600 units down
 * over 7 seconds, and Update destroys it once it reaches y -700.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PaperBlizzardController : MonoBehaviour {
    Image      paperIM;
    Transform  paperTF;
    float      moveX;

    void Start() {
        paperIM = GetComponent<Image>();
        paperTF = transform;

        // The int overload excludes 200, so the drift is 100 to 199.
        moveX = Random.Range(100, 200);

        MovePaper();
    }
    void Update() {
        if (paperTF.localPosition.y <= -700) {
            Destroy(gameObject);
        }
    }

    public void MovePaper() {
        paperTF.DOLocalMove(new Vector3(paperTF.localPosition.x - moveX, paperTF.localPosition.y - 1600, paperTF.localPosition.z), 7f);
    }
}

/*
 * Keeps this object alive across scene loads, checks once per frame until
 * Initializer.isInitialized is true, then loads TitleScene and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BootManager : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(WaitInitialize());
    }

    private IEnumerator WaitInitialize()
    {
        while (!Initializer.isInitialized)
        {
            yield return null;
        }

        SceneManager.LoadScene("TitleScene");
        Destroy(gameObject);
    }
}

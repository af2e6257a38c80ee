/*
 * Draws the splash texture over the whole screen and loads Scene1 half a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    public Texture splash;

    public void OnGUI () {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splash);
    }
    // Update is called once per frame
   public void Update () {
        // A new coroutine starts each frame; the first to finish its wait loads Scene1.
        StartCoroutine(LoadScene());
    }

   public IEnumerator LoadScene () {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene1");
    }
}

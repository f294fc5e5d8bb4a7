/*
 * Clears a text label at start, then counts it down 4, 3, 2, 1 at one-second steps. It loads
 * Scene_One a second after showing 1, about five seconds in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TryAgain : MonoBehaviour {

    public GameObject textGameObject;

    private Text timeLeft;

    // Use this for initialization
    void Start () {
        // The coroutine waits a second before its first changeText, so timeLeft is already set by
        // the lines below when it is used.
        StartCoroutine(Timer());
        timeLeft = textGameObject.GetComponent<Text>();
        timeLeft.text = string.Empty;
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(1);
        this.changeText("4");
        yield return new WaitForSeconds(1);
        this.changeText("3");
        yield return new WaitForSeconds(1);
        this.changeText("2");
        yield return new WaitForSeconds(1);
        this.changeText("1");
        yield return new WaitForSeconds(1);
       

        this.goNextScene();
        
    }

    private void changeText(string tl)
    {
        timeLeft.text = tl;
    }

    private void goNextScene()
    {
        // go back to story
        SceneManager.LoadScene("Scene_One");
    }
}

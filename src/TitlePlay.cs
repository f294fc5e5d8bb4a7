/*
 * Waits six seconds after the scene starts, then loads Scene_One. fadeText plays the Animation on
 * both title objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitlePlay : MonoBehaviour {
    public GameObject titleText1;
    public GameObject titleText2;
		
	// Use this for initialization
	void Start () {
        StartCoroutine(Timer());	
	}

    IEnumerator Timer()
    {
        // The delay counts scaled game time.
        yield return new WaitForSeconds(6);
        this.goNextScene();
    }

    private void fadeText()
    {
        titleText1.GetComponent<Animation>().Play();
        titleText2.GetComponent<Animation>().Play();
    }

    private void goNextScene()
    {
        SceneManager.LoadScene("Scene_One");
    }
}

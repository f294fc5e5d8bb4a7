/*
 * Shows nothing for twenty seconds, then offers credits on the label. Each click moves to the next
 * prompt, and the third click loads Credit_Scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WinScript : MonoBehaviour, IPointerClickHandler {

	public GameObject textWinObject;
    private Text credits;
    public int numClicks;

    // Use this for initialization
    public void Start () {
        StartCoroutine(Timer());
        credits = textWinObject.GetComponent<Text>();
        credits.text = string.Empty;
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(20);
        credits.text = "Click for credits";
        credits.raycastTarget = true;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        numClicks++;
        // A count of 1 shows the first question, 2 the confirmation, and 3 or more loads the
        // credits scene.
        if (numClicks < 2)
        {
            credits.text = "Do you want to see the credits?";
        } else if (numClicks < 3)
        {
            credits.text = "This will mean you will leave the game ending. Are you sure?";
        } else
        {
            SceneManager.LoadScene("Credit_Scene");
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadInCards : MonoBehaviour {

	// gets all cards
	public GameObject[] flipCards; 
	public List<GameObject> Cards;
	// how many currently clicked cards
	public int cardsClicked;
	public List<GameObject> ClickedCards;
	public int numMatchedCards;

	//	 instantiates all cards and reorders
	void Start () {
		// Each of the 25 prefabs is made twice, giving 50 cards in 25 pairs. flipCards must hold
		// at least 25 entries.
		for (int j = 0; j < 2; j++) {
			for (int i = 0; i < 25; i++) {
				GameObject card = Instantiate (flipCards [i], transform.parent, false) as GameObject;
				card.tag = "CardType " + i;
				// The pair check compares only this index, so both copies of a prefab share it.
				card.GetComponent<Clickable> ().cardFaceNum = i;
				Cards.Add (card);
			}
		}
		reOrderCards ();
		playBackgroundSound ("Professor Kliq - Pangea.wav");
	}

	// shuffles cards
	public void reOrderCards() {
		for (int i = 0; i < 150; i++) {
			// The integer Range excludes its upper bound, so any card in the list can be picked.
			int rnd = UnityEngine.Random.Range (0, Cards.Count);
			// puts random card last in list
			Cards[rnd].transform.SetAsLastSibling();
		}
	}

	public void CheckCurrentCards(int card1, int card2){
		// A mismatch changes nothing here. Both cards stay face up and the count stays at 2 until
		// the player turns one back.
		if (card1 == card2) {
			Debug.Log ("matched");
            CheckBadResult(card1);
			// A bad result has emptied ClickedCards and asked for the fail scene; stop here.
			if (ClickedCards.Count == 0) {
				return;
			}
            numMatchedCards++;
			CheckDone ();
			// resets match flags, card clicked, and clicked cards list
			ClickedCards[0].GetComponent<Clickable>().isCurrent = false;
			ClickedCards[1].GetComponent<Clickable>().isCurrent = false;
			ClickedCards = new List<GameObject>();
			this.cardsClicked = 0;
		}
	}

	//offset to 0 index
	//gives player bad result with a certain pair
	public void CheckBadResult(int cardFaceNum){
		// These are zero-based face indices. Matching any of these six pairs ends the run.
		if (cardFaceNum == 0 || cardFaceNum == 1 || cardFaceNum == 2 || cardFaceNum == 13 || cardFaceNum == 14 || cardFaceNum == 22) {
			badResult ();
		}
	}

	public void badResult(){
		Cards = new List<GameObject>();
		cardsClicked = 0;	
		ClickedCards = new List<GameObject>();
		numMatchedCards = 0;
		SceneManager.LoadScene ("Fail_Scene");				
	}

	//if num matches gets to 19 win
	public void CheckDone(){
		// With 6 of the 25 pairs sending the player to the fail scene, 19 good matches means every
		// other pair has been found.
		if (numMatchedCards >= 19) {
			SceneManager.LoadScene ("Win_Scene");
		} else {
			Debug.Log ("numMatches = " + numMatchedCards);
		}
	}

    /// <summary>
    /// plays the audio given audio file path and file name
    /// </summary>
    /// <param name="audioClipName"></param>
    ///
    public void playBackgroundSound(string audioClipName) {
        // Get the audio being referenced
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        // Load the audio that we want to play
        AudioClip audioClip = Resources.Load<AudioClip>("audio/" + Path.GetFileNameWithoutExtension(audioClipName));
        
        // The clip is looked up under Resources/audio by file name with the extension removed; for
        // example "x.wav" becomes "audio/x".
        if (audioClip != null)
        {
            // We call PlayOneShot with a volume parameter.
            audioSource.PlayOneShot(audioClip, 1.0f);
        }
        else
        {
            // Can't play missing file!
            Debug.Log("Attempted to play missing audio clip by name: " + audioClipName);
        }
    }
}

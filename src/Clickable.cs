/*
 * Turns a card face up on click while fewer than two are up, raising the LoadInCards counter and
 * adding the card to that script's ClickedCards list. The second card's click passes both face
 * numbers to CheckCurrentCards. Clicking a card that is still current turns it back and lowers the
 * counter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Clickable : MonoBehaviour, IPointerClickHandler {

	// flags
	public bool isClicked;
	public bool isCurrent;

	public GameObject hit;

	public GameObject LICScriptObject;
	public List<GameObject> localList;

	public int cardFaceNum;

	public void OnPointerClick (PointerEventData eventData) {
		hit = eventData.pointerCurrentRaycast.gameObject;
		localList = LICScriptObject.GetComponent<LoadInCards> ().ClickedCards;
		if (!isClicked && !isCurrent && LICScriptObject.GetComponent<LoadInCards> ().cardsClicked < 2) {
			flipCard ();
			// add card to list
			LICScriptObject.GetComponent<LoadInCards> ().cardsClicked += 1;
			localList.Add (hit);
			// localList is the same list object as ClickedCards, so entries 0 and 1 are the two
			// cards turned this round, for example faces 5 and 5 for a match.
			if (LICScriptObject.GetComponent<LoadInCards> ().cardsClicked >= 2) {
				int card1 = localList [0].GetComponent<Clickable> ().cardFaceNum;
				int card2 = localList [1].GetComponent<Clickable> ().cardFaceNum;
				LICScriptObject.GetComponent<LoadInCards> ().CheckCurrentCards (card1, card2);
			}
		} else if (isClicked && isCurrent) {
			flipBack ();
			LICScriptObject.GetComponent<LoadInCards> ().cardsClicked--;
		}
	}

	public void OnPointerUp (PointerEventData eventData) {
	}
	public void OnPointerDown (PointerEventData eventData) {
		
	}

	// bring card to top and turn over
	public void flipCard (){

		if (LICScriptObject.GetComponent<LoadInCards> ().cardsClicked < 2) {
			isClicked = true;
			isCurrent = true;
			// Moving the first child to the end draws it on top, so the card's other face shows.
			transform.GetChild (0).SetAsLastSibling ();
		}
	}

	// turn card back over
	public void flipBack (){
		isClicked = false;
		isCurrent = false;
		transform.GetChild (0).SetAsLastSibling ();
		localList.Remove (hit);
	}
}

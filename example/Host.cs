// The host: does the engine's part for the scripts in src/. It sets up each scene's objects, as
// the scene files would, sends the player's clicks, as the event system would, and reads them
// from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	public static GameObject table;
	public static LoadInCards dealer;
	public static GameObject text;

	public static void Setup (string scene) {
		if (scene == "Title_Scene") {
			new GameObject ("title").AddComponent<TitlePlay> ();
		} else if (scene == "Scene_One") {
			table = new GameObject ("table");
			GameObject loader = new GameObject ("cards");
			loader.transform.SetParent (table.transform);
			dealer = loader.AddComponent<LoadInCards> ();
			dealer.Cards = new List<GameObject> ();
			dealer.ClickedCards = new List<GameObject> ();
			// 25 prefabs, off the table: the face, then the back on top
			dealer.flipCards = new GameObject [25];
			for (int i = 0; i < 25; i++) {
				GameObject card = dealer.flipCards [i] = new GameObject ("card " + i);
				card.AddComponent<Clickable> ().LICScriptObject = loader;
				new GameObject ("face").transform.SetParent (card.transform);
				new GameObject ("back").transform.SetParent (card.transform);
			}
		} else if (scene == "Fail_Scene") {
			text = new GameObject ("text");
			text.AddComponent<Text> ();
			text.AddComponent<TryAgain> ().textGameObject = text;
		} else if (scene == "Win_Scene") {
			text = new GameObject ("text");
			text.AddComponent<Text> ();
			text.AddComponent<WinScript> ().textWinObject = text;
		}
	}

	// the cards in the order they are laid out on the table
	public static List<GameObject> Cards () {
		return Enumerable.Range (0, table.transform.childCount).Select (i => table.transform.GetChild (i).gameObject)
			.Where (o => o.GetComponent<Clickable> () != null).ToList ();
	}

	// the face number when the face is drawn on top, else --
	public static string Show (GameObject card) {
		return card.transform.GetChild (1).gameObject.name == "face" ? card.GetComponent<Clickable> ().cardFaceNum.ToString () : "--";
	}

	// as the event system: a graphic with raycastTarget off is not hit
	public static void Click (GameObject clicked) {
		if (clicked.GetComponent<Text> ()?.raycastTarget == false) {
			return;
		}
		PointerEventData eventData = new PointerEventData ();
		eventData.pointerCurrentRaycast.gameObject = clicked;
		clicked.GetComponent<IPointerClickHandler> ().OnPointerClick (eventData);
		Engine.Run (0);
	}

	static void Print () {
		string line = Engine.scene + " at " + Engine.time + " s:";
		if (Engine.scene == "Scene_One") {
			line += " " + string.Join (" ", Cards ().Select (Show));
		} else if (Engine.scene == "Fail_Scene" || Engine.scene == "Win_Scene") {
			line += " " + text.GetComponent<Text> ().text;
		}
		Console.WriteLine (line);
	}

	// reads "wait S", "click N" (card N of the table) and "click" (the win text)
	public static void Main () {
		Engine.setup = Setup;
		SceneManager.LoadScene ("Title_Scene");
		Engine.Run (0);
		Print ();
		for (string line; (line = Console.ReadLine ()) != null; Print ()) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words [0] == "wait") {
				Engine.Run (float.Parse (words [1]));
			} else if (Engine.scene == "Scene_One") {
				Click (Cards () [int.Parse (words [1])]);
			} else if (Engine.scene == "Win_Scene") {
				Click (text);
			}
		}
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time in this one class.
public class GameTests {
	public GameTests () {
		// Main does not run under the test runner, so without this the first scene load would
		// invoke a null setup delegate and throw.
		Engine.setup = Host.Setup;
	}

	static void Load (string scene) {
		SceneManager.LoadScene (scene);
		// LoadScene only records the name; a zero-second Run swaps the scene, calls Host.Setup and
		// runs each Start.
		Engine.Run (0);
	}

	static GameObject[] Pair (int face) {
		// Returns both cards dealt with that face number, in table order.
		return Host.Cards ().Where (c => c.GetComponent<Clickable> ().cardFaceNum == face).ToArray ();
	}

	static string Text () => Host.text.GetComponent<Text> ().text;

	[Fact]
	public void TitleMovesOnAfterSixSeconds () {
		Load ("Title_Scene");
		// Checking at 5.5 s and again at 6 s brackets the scene switch.
		Engine.Run (5.5f);
		Assert.Equal ("Title_Scene", Engine.scene);
		Engine.Run (0.5f);
		Assert.Equal ("Scene_One", Engine.scene);
	}

	[Fact]
	public void DealsFiftyFaceDownCardsInPairsAndPlaysTheClip () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Load ("Scene_One");
		Assert.Contains ("playing Professor Kliq - Pangea", output.ToString ());
		Assert.All (Host.Cards (), c => Assert.Equal ("--", Host.Show (c)));
		// Sorted faces must read 0,0,1,1 up to 24,24, since i / 2 maps 0..49 onto each face twice.
		Assert.Equal (Enumerable.Range (0, 50).Select (i => i / 2), Host.Cards ().Select (c => c.GetComponent<Clickable> ().cardFaceNum).OrderBy (n => n));
	}

	[Fact]
	public void ShuffleMovesTheLastCard () {
		bool moved = false;
		for (int deal = 0; deal < 10; deal++) {
			Load ("Scene_One");
			// The shuffle is random, so ten deals are tried; this passes if, in any of them, the
			// dealer's last card sits at table index 10 or later.
			moved |= Host.Cards ().IndexOf (Host.dealer.Cards.Last ()) >= 10;
		}
		Assert.True (moved);
	}

	[Fact]
	public void MatchStaysUpAndMismatchIsTurnedBackByHand () {
		Load ("Scene_One");
		GameObject[] match = Pair (3);
		Host.Click (match [0]);
		Host.Click (match [1]);
		// Clicking an already matched card again must not turn it back.
		Host.Click (match [0]);
		Assert.Equal ("3", Host.Show (match [0]));
		Assert.Equal ("3", Host.Show (match [1]));

		GameObject four = Pair (4) [0], five = Pair (5) [0], six = Pair (6) [0];
		Host.Click (four);
		Host.Click (five);
		Host.Click (six);
		// While two mismatched cards are up, a third click leaves its card face down.
		Assert.Equal (new[] { "4", "5", "--" }, new[] { four, five, six }.Select (Host.Show));
		Host.Click (four);
		Host.Click (five);
		Assert.Equal (new[] { "--", "--" }, new[] { four, five }.Select (Host.Show));
		Assert.Equal (0, Host.dealer.cardsClicked);
	}

	[Fact]
	public void NineteenGoodPairsWin () {
		Load ("Scene_One");
		// Leaving out these six of the 25 faces gives 19 pairs.
		foreach (int face in Enumerable.Range (0, 25).Except (new[] { 0, 1, 2, 13, 14, 22 })) {
			Assert.Equal ("Scene_One", Engine.scene);
			Pair (face).ToList ().ForEach (Host.Click);
		}
		Assert.Equal ("Win_Scene", Engine.scene);
	}

	[Fact]
	public void BadPairFails () {
		Load ("Scene_One");
		Pair (13).ToList ().ForEach (Host.Click);
		Assert.Equal ("Fail_Scene", Engine.scene);
	}

	[Fact]
	public void FailCountsDownAndDealsAgain () {
		Load ("Fail_Scene");
		Assert.Equal ("", Text ());
		foreach (string count in new[] { "4", "3", "2", "1" }) {
			// Each one-second step lowers the count by one; the fifth deals again.
			Engine.Run (1);
			Assert.Equal (count, Text ());
		}
		Assert.Equal ("Fail_Scene", Engine.scene);
		Engine.Run (1);
		Assert.Equal ("Scene_One", Engine.scene);
		Assert.Equal (50, Host.Cards ().Count);
	}

	[Fact]
	public void WinPromptsTwiceThenShowsCredits () {
		Load ("Win_Scene");
		Engine.Run (19.5f);
		// A click before the 20-second mark leaves the text empty.
		Host.Click (Host.text);
		Assert.Equal ("", Text ());
		Engine.Run (0.5f);
		Assert.Equal ("Click for credits", Text ());
		Host.Click (Host.text);
		Assert.Equal ("Do you want to see the credits?", Text ());
		Host.Click (Host.text);
		Assert.Equal ("This will mean you will leave the game ending. Are you sure?", Text ());
		Host.Click (Host.text);
		Assert.Equal ("Credit_Scene", Engine.scene);
	}
}

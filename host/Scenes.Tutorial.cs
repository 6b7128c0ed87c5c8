// The tutorial scene "TutorialNew": the fight HUD (health and stamina bars, dodge and block), the
// tutorial text with its hand hint and OK button, the touch pads, and the player boxer whose
// punches land on a punching bag.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	/// <summary>The tutorial boxer's controller: a state for each PlayerState value the tutorial sets.</summary>
	static List<AnimState> TutorialMoves()
	{
		// Every state is keyed by the integer PlayerState: Idle 0, punches 1, 2, 3, 22, 33, 100
		// and 200, dodges 6 to 8, and Block 9.
		const string p = "PlayerState";
		var moves = new List<AnimState> { new AnimState { Name = "Idle", Param = p, Value = 0, Loop = true } };
		foreach (var (name, value) in new[] { ("Cross", 1), ("Uppercut_Right", 2), ("Hook_Right", 3), ("Uppercut_Left", 22),
			("Hook_Left", 33), ("Overhand_Right", 100), ("Overhand_Left", 200) })
		{
			var punch = new AnimState { Name = name, Tag = "Attacking", Param = p, Value = value, Length = 0.6f };
			// Within a 0.6-second punch, AttackStarted fires at 0.05, StaminaUseage at 0.5 and
			// AfterAttack_Player at 0.55.
			punch.Events.AddRange(new[] { (0.05f, "AttackStarted"), (0.5f, "StaminaUseage"), (0.55f, "AfterAttack_Player") });
			// At 0.3 seconds, contact is checked between objects tagged Player_Hand and Punchbag.
			punch.Contacts.Add((0.3f, "Player_Hand", "Punchbag"));
			moves.Add(punch);
		}
		foreach (var (name, value) in new[] { ("Dodge", 6), ("Dodge_Left", 7), ("Dodge_Right", 8) })
		{
			// Dodges run 0.8 seconds, evade, and end with AfterAttack_Player at 0.75, with no
			// stamina event.
			var dodge = new AnimState { Name = name, Param = p, Value = value, Length = 0.8f, Evades = true };
			dodge.Events.Add((0.75f, "AfterAttack_Player"));
			moves.Add(dodge);
		}
		// Block loops like Idle and fires no events.
		moves.Add(new AnimState { Name = "Block", Param = p, Value = 9, Loop = true });
		return moves;
	}

	static void TutorialNew()
	{
		var canvas = Build.Obj("Canvas");
		Hud(canvas, true);

		var tutorial = Build.Obj("Tutorial", canvas).AddComponent<TutorialHandler>();
		tutorial.TutorialTxt = Build.Label("TutorialText", tutorial.gameObject);
		tutorial.Hand_Img = Build.Img("HandHint", tutorial.gameObject, false).gameObject;
		tutorial.ContinueBtn = Build.Button("ContinueButton", tutorial.gameObject, false);
		Build.Label("OK", tutorial.ContinueBtn, "OK");

		var audio = Build.Obj("Audio").AddComponent<Audio_Manager>();
		Build.Placeholders<AudioClip>(audio);
		Build.Sources(audio);
		Build.Obj("TouchPads").AddComponent<SwipeController>().SwipeLength = 50;
		Build.Obj("MainCamera", null, new Vector3(0, 1.6f, -2.5f)).AddComponent<Camera>();

		var player = Build.Obj("Player", null, Vector3.zero);
		player.AddComponent<Animator>().runtimeAnimatorController.States = TutorialMoves();
		var hand = Build.Obj("Hand", player, new Vector3(0.3f, 1.4f, 0.3f));
		// This tag and the bag's Punchbag tag match the contact pair every punch lists.
		hand.tag = "Player_Hand";
		hand.AddComponent<Collider>();
		var boxer = player.AddComponent<TutorialControls>();
		boxer.Player_Health = 100;
		// Stamina starts at 1, against a health of 100.
		boxer.Player_Stamina = 1;
		boxer.Stamina_Gaintime = 0.5f;

		var bag = Build.Obj("Punchbag", null, new Vector3(0, 1.3f, 1f));
		bag.tag = "Punchbag";
		bag.AddComponent<Collider>();
		bag.AddComponent<Rigidbody>().mass = 2;
		bag.AddComponent<PunchbagCollisions>();
	}
}

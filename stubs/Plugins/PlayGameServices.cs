// Stand-in for the Prime31 Google Play Games plug-in (Prime31.PlayGameServices): no network.
// authenticate signs in a local player at once. While signed in, unlocked achievements and
// submitted scores are recorded in the public lists and logged; signed out, they are dropped, as
// the service would drop them.
using UnityEngine;
using System.Collections.Generic;

namespace Prime31 {
	public class PlayGameServices {
		public static bool SignedIn;
		public static List<string> Achievements = new List<string> ();
		public static List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>> ();

		public static void authenticate () {
			SignedIn = true;
			Debug.Log ("Play Games: signed in the local player");
		}

		public static void signOut () {
			SignedIn = false;
			Debug.Log ("Play Games: signed out");
		}

		public static bool isSignedIn () {
			return SignedIn;
		}

		public static void unlockAchievement (string achievementId, bool showsCompletionNotification) {
			if (!SignedIn) {
				Debug.Log ("Play Games: not signed in, achievement " + achievementId + " dropped");
			} else if (!Achievements.Contains (achievementId)) {
				Achievements.Add (achievementId);
				Debug.Log ("Play Games: achievement unlocked " + achievementId);
			}
		}

		public static void submitScore (string leaderboardId, long score) {
			if (!SignedIn) {
				Debug.Log ("Play Games: not signed in, score " + score + " dropped");
				return;
			}
			Scores.Add (new KeyValuePair<string, long> (leaderboardId, score));
			Debug.Log ("Play Games: score " + score + " submitted to " + leaderboardId);
		}
	}
}

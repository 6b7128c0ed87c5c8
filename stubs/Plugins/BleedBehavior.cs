// Stand-in for the screen bleed effect (BleedBehavior): only the blood amount the game sets on a
// hit; nothing is drawn.
public class BleedBehavior {
	public static float BloodAmount;
}

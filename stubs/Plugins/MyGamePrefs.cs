// Stand-in for the publisher kit's PlayerPrefs key names (MyGamePrefs): the keys that mark the
// game as rated or shared.
public class MyGamePrefs {
	public static string Is_Rated = "Is_Rated";
	public static string Is_Shared = "Is_Shared";
	public static string Is_RewardShared = "Is_RewardShared";
}

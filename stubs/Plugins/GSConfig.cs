// Stand-in for the publisher kit's sign-in ids (GSConfig): the achievement and leaderboard ids
// the game passes to Prime31.PlayGameServices. Plain settable values, no server.
public class GSConfig {
	public static string ACH_1 = "ACH_1";
	public static string ACH_2 = "ACH_2";
	public static string ACH_3 = "ACH_3";
	public static string ACH_4 = "ACH_4";
	public static string ACH_5 = "ACH_5";
	public static string ACH_6 = "ACH_6";
	public static string ACH_7 = "ACH_7";
	public static string ACH_8 = "ACH_8";
	public static string ACH_9 = "ACH_9";
	public static string ACH_10 = "ACH_10";
	public static string LeaderBoardID = "LeaderBoard";
}

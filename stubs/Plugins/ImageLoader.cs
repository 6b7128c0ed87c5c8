// Stand-in for the publisher kit's promotion loader (ImageLoader): only the game's store package
// name, a field the host may set. The host puts it on the services object.
using UnityEngine;

public class ImageLoader : MonoBehaviour {
	public static ImageLoader mee;
	public string gamePackageName = "com.example.boxing";

	void Awake () {
		mee = this;
	}
}

using UnityEngine;

public class type4Script : MonoBehaviour {
	public Sprite[] type4SpirteList;
	int textureCount;
	// Use this for initialization
	void Start () {
		// Starting at 1 means the first change shows sprite 1, because the sprite set by hand in
		// the scene already stands for frame 0.
		textureCount = 1;

		Invoke ("changeTexture", 0.5f);
	}

	/// <summary>
	/// Cycles through sprites 0 to 4 every 0.5 s, so the list needs at least five entries.
	/// </summary>
	public void changeTexture(){
		GetComponent<SpriteRenderer> ().sprite = type4SpirteList [textureCount];
		if (textureCount < 4) {
			textureCount++;
		} 
		else {
			textureCount = 0;
		}
		Invoke ("changeTexture", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

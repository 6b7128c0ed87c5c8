using UnityEngine;

/// <summary>
/// Moves toward Campos at 0.8 units per second while always facing the player.
/// </summary>
public class CameramanController : MonoBehaviour {
	public GameObject Campos;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(GameManager.Instance.Player.transform);
		transform.position = Vector3.MoveTowards (transform.position, Campos.transform.position, Time.deltaTime * 0.8f);
	}
}

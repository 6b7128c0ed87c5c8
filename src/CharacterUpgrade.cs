/*
 * Reskins the character by setting each material in Upgrade_Materials to the matching texture of
 * one upgrade set in PlayerUpgrade. Upgrade1, Upgrade2 and Upgrade3 (or the A, S and D keys) pick
 * sets 0, 1 and 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterUpgrade : MonoBehaviour {
	public static CharacterUpgrade Instance;
	[System.Serializable]
	public class Upgrades{
		public string UpgradeName;
		public Texture[] UpgradeTextures; 
	}
	public Material[] Upgrade_Materials;
	public List<Upgrades> PlayerUpgrade = new List<Upgrades> ();
	void OnEnable(){
		Instance = this;
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.A)) {
			Upgrade1 ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			Upgrade2 ();
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			Upgrade3 ();
		}
	}
	public void Upgrade1(){
		// Texture i goes to material i, so a chosen UpgradeTextures array needs at least as many
		// entries as Upgrade_Materials.
		for (int i = 0; i < Upgrade_Materials.Length; i++) {
			Upgrade_Materials [i].mainTexture = PlayerUpgrade [0].UpgradeTextures [i];
		}
	}
	public void Upgrade2(){
		for (int i = 0; i < Upgrade_Materials.Length; i++) {
			Upgrade_Materials [i].mainTexture = PlayerUpgrade [1].UpgradeTextures [i];
		}
	}
	public void Upgrade3(){
		for (int i = 0; i < Upgrade_Materials.Length; i++) {
			Upgrade_Materials [i].mainTexture = PlayerUpgrade [2].UpgradeTextures [i];
		}
	}
}

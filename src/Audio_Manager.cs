/*
 * Plays the game's sound effects, each clip through its own AudioSource. Other scripts call these
 * methods through the static Instance. Every method calls PlayOneShot on the source paired with
 * the clip, so a repeat of the same sound layers over the one still playing instead of cutting it
 * off. KO_Sound is the only method that sequences two clips.
 */
using UnityEngine;

public class Audio_Manager : MonoBehaviour {
	/// <summary>
	/// Assigned only in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static Audio_Manager Instance;
	public AudioClip MenuBG , PlayerSelectionBG , AISelectionBG , ButtonClickBG , PunchStartBG , PunchLandBG , HurtBG , HurtAIBG, BlockBG , KO_BG , KO1_BG , KO10_BG , Bell_BG , LevelWin_BG , LevelFail_BG , One_BG, Two_BG , Three_BG , Four_BG , Five_BG , Six_BG , Seven_BG , Eight_BG , Nine_BG, Ten_BG;
	public AudioSource MenuBGSrc, PlayerselSrc, AISelectionSrc, ButtonClickSrc , PunchStartSrc ,PunchLandSrc , HurtSrc , HurtAISrc , BlockSrc, KO_Src , KO1_Src , KO10_Src , Bell_Src , LevelWin_Src , LevelFail_Src , One_Src , Two_Src , Three_Src , Four_Src , Five_Src , Six_Src , Seven_Src , Eight_Src , Nine_Src , Ten_Src;
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	public void ButtonClickSound(){
		ButtonClickSrc.PlayOneShot(ButtonClickBG);
	}
	public void DodgeSound(){
		PlayerselSrc.PlayOneShot (PlayerSelectionBG);
	}
	public void Punch_Start(){
		PunchStartSrc.PlayOneShot (PunchStartBG);
	}
	public void Punch_Land(){
		PunchLandSrc.PlayOneShot (PunchLandBG);
	}
	public void HurtSoundPlayer(){
		HurtSrc.PlayOneShot (HurtBG);
	}
	public void HurtSoundAI(){
		HurtAISrc.PlayOneShot (HurtAIBG);
	}
	public void BlockSound(){
		BlockSrc.PlayOneShot (BlockBG);
	}
	/// <summary>
	/// Plays KO1_BG at once and schedules KO_1, which plays KO_BG one second later.
	/// </summary>
	public void KO_Sound(){
		Invoke ("KO_1", 1.0f);
		KO1_Src.PlayOneShot (KO1_BG);
	}
	void KO_1(){
		KO_Src.PlayOneShot (KO_BG);
	}
	public void KO10_Sound(){
		KO10_Src.PlayOneShot (KO10_BG);
	}
	public void Bell_Sound(){
		Bell_Src.PlayOneShot (Bell_BG);
	}
	public void LevelWin_Sound(){
		LevelWin_Src.PlayOneShot (LevelWin_BG);
	}
	public void LevelFail_Sound(){
		LevelFail_Src.PlayOneShot (LevelFail_BG);
	}
	/// <summary>
	/// One to Ten each play their matching numbered clip, one call per spoken count.
	/// </summary>
	public void One(){
		One_Src.PlayOneShot (One_BG);
					}
	public void Two(){
		Two_Src.PlayOneShot (Two_BG);
		}
	public void Three(){
		Three_Src.PlayOneShot (Three_BG);
		}
	public void Four(){
		Four_Src.PlayOneShot (Four_BG);
		}
	public void Five(){
		Five_Src.PlayOneShot (Five_BG);
		}
	public void Six(){
		Six_Src.PlayOneShot (Six_BG);
		}
	public void Seven(){
		Seven_Src.PlayOneShot (Seven_BG);
		}
	public void Eight(){
		Eight_Src.PlayOneShot (Eight_BG);
		}
	public void Nine(){
		Nine_Src.PlayOneShot (Nine_BG);
		}
	public void Ten(){
		Ten_Src.PlayOneShot (Ten_BG);
		}
}

/*
 * Runs a Unity main menu that unlocks level buttons from a saved completion count, handles named
 * menu buttons and starts a chosen level. Each frame, Update reads the "_Level_Comp_" PlayerPrefs
 * counter that pleyerpref increments. btnname and level also show and remove native and
 * interstitial ads through AdsManager.Instance as panels change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenus : MonoBehaviour {
	/// <summary>
	/// Element 1 is shown for "play" and hidden for "levelback", and element 2 follows the sound
	/// toggle, so the array needs at least three entries.
	/// </summary>
	public GameObject[] menues;
	public Button[] mybutton;
	private int level_no;
	public static bool levelchk;
	public GameObject sound;
	public bool nativecheck;


	public static bool levelcheck=false;

	// Use this for initialization
	void Start () {

		// "levelback" brings back the same native ad after "play" swapped it for a small
		// top-middle one.
		AdsManager.Instance.nativeadd ();

		levelcheck = false;
			
	}
    
	/// <summary>
	/// A missing key reads as 0, so the first call stores 1, which unlocks the second level button.
	/// </summary>
	public static void pleyerpref(){

		PlayerPrefs.SetInt ("_Level_Comp_", PlayerPrefs.GetInt ("_Level_Comp_") + 1);
	}

	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < mybutton.Length; i++) {

			// This is the same as counter >= i. With a counter of 2, buttons 0, 1 and 2 are
			// enabled and the rest are disabled; with 0, only the first is enabled.
			if (PlayerPrefs.GetInt ("_Level_Comp_") == i || PlayerPrefs.GetInt ("_Level_Comp_") > i ) {
				mybutton [i].interactable = true;
			} else {
				mybutton [i].interactable = false;
			}
		}
			
	}

	/// <summary>
	/// Names must match exactly, and any other string does nothing.
	/// </summary>
	public void btnname(string name){
		if (name == "play") {
			AdsManager.Instance.nativeadddestroy ();
			AdsManager.Instance.nativeaddSmallTopMiddle ();
			AdsManager.Instance.ShowUnityApplovinHeyzappStartApp ();
			menues[1].SetActiveRecursively (true);
		}		
		else if (name == "more") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=GarvoZo+Studios");
		} else if (name == "rate") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.flying.bottle.shoot.expert.sim.game");
		}
		else if (name == "levelback") {

			AdsManager.Instance.nativeadd ();
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();



			AdsManager.Instance.showAdmobInterstitial ();
			menues[1].SetActiveRecursively(false);
		}
		else if (name == "soundon") {
			// "soundon" hides both the sound object and menu 2, and "soundoff" shows them again.
			sound.SetActive (false);
			menues[2].SetActive (false);
		}
		else if (name == "soundoff") {
			sound.SetActive (true);
			menues[2].SetActive (true);
		} 
	} //mainbtn function
	
	/// <summary>
	/// Each branch from 1 to 10 removes the small native ad, shows an ad, saves the number under
	/// "leveno" and loads scene index 1. Level 2 calls ShowUnityAdmobApplovin instead of the call
	/// the other levels use, and values outside 1–10 do nothing.
	/// </summary>
	public void level(int level){
		if (level == 1) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 1);
			Application.LoadLevel (1);

		} else if (level == 2) {

			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityAdmobApplovin ();

			PlayerPrefs.SetInt ("leveno", 2);
			Application.LoadLevel (1);
		} else if (level == 3) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 3);
			Application.LoadLevel (1);
		}else if (level == 4) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 4);
			Application.LoadLevel (1);
		}else if (level == 5) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 5);
			Application.LoadLevel (1);
		}else if (level == 6) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 6);
			Application.LoadLevel (1);
		}else if (level == 7) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 7);
			Application.LoadLevel (1);
		}else if (level == 8) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 8);
			Application.LoadLevel (1);
		}else if (level == 9) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 9);
			Application.LoadLevel (1);
		}else if (level == 10) {
			AdsManager.Instance.destroyNativeaddSmallTopMiddle ();

			AdsManager.Instance.ShowUnityHeyzappapplovinStartapp ();
			PlayerPrefs.SetInt ("leveno", 10);
			Application.LoadLevel (1);
		}
			
	}
}

/*
 * Handles button clicks on the level, team and bat-pack screens. OnClick switches on the ClickType
 * set for each button, then updates shared DataManager state, saves it, loads a scene or shows and
 * hides panels. The info panel is reached through child indices, so the close and packinfo cases
 * depend on the order of its children. Pause and pauseof form a pair over Time.timeScale, the
 * camera blur and destroy.ins.stopall. LevelNo and myteam are separate entry points that store an
 * index and save.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public enum OnClickLevel
{
	Next,
	Previous,
	levelSelection,
	close,
	done,
	packinfo,
	Back,
	pause,
	pauseof,
	BackM,
	Myteam,
	Test,
	Select_Team_Disable
}

public class OnClickEventLevelScene : MonoBehaviour {

	public OnClickLevel ClickType;

	public GameObject info;
	public GameObject raw;

	public void  OnClick()
	{

		switch(ClickType)
		{

		case OnClickLevel.Next:
			DataManager.instance.FlurryLogEvent ("Next Page");
			SoundManager.instance.buttonClick ();
			DragSnapper.instance.ShowNext();
			SoundManager.instance.slide ();
			break;
		case OnClickLevel.Previous:
			DataManager.instance.FlurryLogEvent ("Click On Back Page");
			SoundManager.instance.buttonClick ();
			DragSnapper.instance.ShowPrivous();
			SoundManager.instance.slide ();
			break;
		case OnClickLevel.Back:
			SoundManager.instance.buttonClick ();
			DataManager.instance.FlurryLogEvent ("Team Selection Page");
			// Back returns to TeamSelect and BackM to MainMenu, with no save first.
			Application.LoadLevel("TeamSelect");
			SoundManager.instance.buttonClick ();
			break;
		case OnClickLevel.BackM:
			SoundManager.instance.buttonClick ();
			DataManager.instance.FlurryLogEvent ("Go To Main Menu");
			Application.LoadLevel("MainMenu");
			SoundManager.instance.buttonClick ();
			break;
		case OnClickLevel.levelSelection:
			SoundManager.instance.buttonClick ();
			// The button's own name must be a whole number, since int.Parse throws otherwise; a
			// button named 7 sets current_level to 7.
			int LevelNo = int.Parse (this.gameObject.name);
			DataManager.instance.current_level = LevelNo;

			DataManager.instance.current_opo = this.gameObject.transform.GetChild (2).GetComponent<Text> ().text;
			// Saving comes before the scene change, so the chosen level and the current_opo text
			// are in the saved data.
			DataManager.instance.Save();
			Application.LoadLevel("packselection");
			break;
		case OnClickLevel.close:
			info.SetActive (false);
			raw.SetActive (false);
			// Resets info's child 3, which packinfo turns on for buttons with more than three
			// children, and child 1 of info's child 4.
			info.transform.GetChild (4).GetChild (1).gameObject.SetActive (false);
			info.transform.GetChild (3).gameObject.SetActive (false);
			DataManager.instance.Save();
			break;
		case OnClickLevel.done:
			SoundManager.instance.buttonClick ();
			DataManager.instance.Save();
			DataManager.instance.FlurryLogEvent ("In App Purchase Bat Done Button Clicked Game Scene Opened ");
			Application.LoadLevel("gameplay");
			break;
		case OnClickLevel.Myteam:
			SoundManager.instance.buttonClick ();
			// With is_Team_Select false this opens LevelSelection 1; otherwise it stays here and
			// raises Set_Deactivate_Pop, which Select_Team_Disable clears again before returning
			// to MainMenu.
			if (!DataManager.instance.is_Team_Select) {
				DataManager.instance.FlurryLogEvent ("Team Selection Main Clicked Button");
				Application.LoadLevel ("LevelSelection 1");
			}
			else
			{
				DataManager.instance.FlurryLogEvent ("Team Change From Main Menu  Flag Button");
				DataManager.instance.is_Team_Select = true;
				DataManager.instance.Set_Deactivate_Pop = true;
			}
			break;
		case OnClickLevel.Test:
			break;
		case OnClickLevel.Select_Team_Disable:
			DataManager.instance.is_Team_Select = false;
			DataManager.instance.Set_Deactivate_Pop = false;
			Application.LoadLevel ("MainMenu");
			break;
		case OnClickLevel.pause:
			DataManager.instance.FlurryLogEvent ("Pause Button Click by User");
			SoundManager.instance.popUp ();
			Camera.main.GetComponent<BlurOptimized> ().enabled = true;
			GUIManager.instance.Game_pause.SetActive (true);
			raw.SetActive (false);
			destroy.ins.stopall = true;
			// A timeScale of 0 freezes Time.deltaTime-driven motion; pauseof restores 1 and undoes
			// each other step of this case.
			Time.timeScale = 0f;
			break;
		case OnClickLevel.pauseof:
			DataManager.instance.FlurryLogEvent ("Pause Of Button Click by User");
			SoundManager.instance.popUp ();
			Camera.main.GetComponent<BlurOptimized> ().enabled = false;
			GUIManager.instance.Game_pause.SetActive (false);
			raw.SetActive (true);
			Time.timeScale = 1f;
			destroy.ins.stopall = false;
			break;
		case OnClickLevel.packinfo:
			info.SetActive (true);
			raw.SetActive (true);
			SoundManager.instance.buttonClick ();
			// The second child's name is the bat index into batUnlocked, whose value picks the
			// panel state: 0 buy, 1 equip, 2 In Use.
			int num = int.Parse (this.gameObject.transform.GetChild (1).name);
			Debug.Log (""+num);
			info.transform.GetChild (0).GetComponent<Image> ().sprite = this.gameObject.transform.GetChild (0).GetComponent<Image> ().sprite;
			info.transform.GetChild (1).GetComponent<Text> ().text = this.gameObject.name;
			// The three checks are separate ifs; for a value outside 0 to 2 none runs and the
			// panel keeps its previous button text.
			if (DataManager.instance.batUnlocked [num] == 0) {
				DataManager.instance.FlurryLogEvent ("Bat Selected buy");
				info.transform.GetChild (4).name = this.gameObject.transform.GetChild (1).name;
				// Info's child 3 appears only for pack buttons with more than three children.
				if (this.gameObject.transform.childCount > 3) {
					info.transform.GetChild (3).gameObject.SetActive (true);
				}
				info.transform.GetChild (2).gameObject.SetActive (true);
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().text = "buy";
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().color = Inventorymanager.instance.blue;
				info.transform.GetChild (2).GetComponent<Text> ().text = "need " + this.gameObject.transform.GetChild (2).GetComponent<Text> ().text;
				info.transform.GetChild (4).GetComponent<Button> ().interactable = true;
			}
			if (DataManager.instance.batUnlocked [num] == 1) {
				DataManager.instance.FlurryLogEvent ("Bat Selected for equip");
				info.transform.GetChild (4).name = this.gameObject.transform.GetChild (1).name;
				info.transform.GetChild (4).GetComponent<Button> ().interactable = true;
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().text = "equip";
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().color = Inventorymanager.instance.red;
				info.transform.GetChild (2).gameObject.SetActive (false);
				// buybat.x mirrors the unlocked state, 1 here and 2 for In Use.
				info.transform.GetChild (4).GetComponent<buybat> ().x = 1;
			}
			if (DataManager.instance.batUnlocked [num] == 2) {
				DataManager.instance.FlurryLogEvent ("Bat Selected for In Use");
				info.transform.GetChild (4).name = this.gameObject.transform.GetChild (1).name;
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().text = "In Use";
				info.transform.GetChild (4).GetChild (0).GetComponent<Text> ().color = Inventorymanager.instance.green;
				info.transform.GetChild (4).GetComponent<Button> ().interactable = false;
				info.transform.GetChild (2).gameObject.SetActive (false);
				info.transform.GetChild (4).GetComponent<buybat> ().x = 2;
			}
			break;
		}
	}

	/// <summary>
	/// Logs the given level number as an event, stores it and saves at once.
	/// </summary>
	public void LevelNo(int _leveNo)
	{
		DataManager.instance.FlurryLogEvent ("Current Lavel No is" + _leveNo);
		DataManager.instance.current_level=_leveNo;
		DataManager.instance.Save ();
	}

	/// <summary>
	/// Stores the team index and saves; unlike LevelNo it logs no event.
	/// </summary>
	public void myteam(int _teamNo)
	{
		DataManager.instance.current_team = _teamNo;
		DataManager.instance.Save();
	}
}

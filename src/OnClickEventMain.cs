/*
 * Handles main menu buttons: OnClick switches on the ClickEvent set for each button to set
 * DataManager flags, save them and load a scene, toggle the settings panel animation or open an
 * external page.
 */
using UnityEngine;


public enum MainMenuClicks
{
	Play,
	Settings,
	Unlimited,
	Fb,
	RateUs,
	Select_Team
}

public class OnClickEventMain : MonoBehaviour {

	public MainMenuClicks ClickEvent;
	public RuntimeAnimatorController[] animator;

	public GameObject SettingPanel;

	public void  OnClick()
	{
	
		switch(ClickEvent)
		{
		case MainMenuClicks.Play: 

			// When tuto is false the team and unlimited flags are cleared and saved before
			// TeamSelect opens; otherwise LevelSelection 1 opens with the flags untouched.
			if (!DataManager.instance.tuto)
			{
				DataManager.instance.is_Team_Select=false;
				DataManager.instance.unlimited_V=false;
				DataManager.instance.Save();
				Application.LoadLevel("TeamSelect");
				DataManager.instance.FlurryLogEvent("Team Selection");

			}
			else
			{
				DataManager.instance.FlurryLogEvent("Team Selection Tutorial False");
				Application.LoadLevel("LevelSelection 1");
			}


			break;
		case MainMenuClicks.Settings:
			SoundManager.instance.popUp();
			// Swaps between the two assigned controllers; any controller other than animator[0] is
			// replaced by animator[0].
			if(SettingPanel.GetComponent<Animator>().runtimeAnimatorController == animator[0])
			{
				SettingPanel.GetComponent<Animator>().runtimeAnimatorController = animator[1];
			}
			else 
			{
				SettingPanel.GetComponent<Animator>().runtimeAnimatorController = animator[0];
			}
	    
			DataManager.instance.FlurryLogEvent("Click On Setting");
			break;
		case MainMenuClicks.Unlimited:

			// unlimited_V is read again on the pack screen, where Back then goes to MainMenu
			// instead of LevelSelection.
			DataManager.instance.unlimited_V = true;
			DataManager.instance.Save();
			Application.LoadLevel("PackSelection");
			break;
		case MainMenuClicks.Fb:
			Application.OpenURL("https://www.facebook.com/examplestudio");
			break;
		case MainMenuClicks.RateUs:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.cricketzombie");
			break;
		case MainMenuClicks.Select_Team:
			DataManager.instance.is_Team_Select=true;
			DataManager.instance.unlimited_V=false;
			DataManager.instance.Save();
			DataManager.instance.FlurryLogEvent("Team Selection");
			Application.LoadLevel("TeamSelect");
			break;
		}
	}

}

/*
 * Runs one action per UI click, chosen by the ClickType set on each button. The actions are
 * loading a scene, sharing, pausing or resuming through GameManager, or triggering a player hit.
 */
using UnityEngine;

public enum OnClickInGame
{
	Main,
	Share,
	Pause,
	Restart,
	Resume,
	Hit,
	Next
}

public class OnClickEventInGame : MonoBehaviour {

	public OnClickInGame ClickType;

	
	
	public void Onclick(){
		
		
		switch (ClickType) {
		case OnClickInGame.Main:
			Application.LoadLevel(Constants.MainMenu);
			
			break;
			
		case OnClickInGame.Share:
			
			destroy.ins.shareText();
			break;
			
		case OnClickInGame.Pause:
			
			GameManager.instance.CallState (GameState.Paused);
			SoundManager.instance.popUp ();
			SoundManager.instance.buttonClick ();

			SoundManager.instance.bgSound.mute=true;
			break;
			
		case OnClickInGame.Restart:
			// Time.timeScale persists across scene loads. It is set back to 1 so that a value left
			// over from before the reload does not carry into the restarted level.
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale=1;
			break;
			
		case OnClickInGame.Resume:
			
			GameManager.instance.CallState (GameState.InGame);
			break;


		case OnClickInGame.Hit:
			
			PlayerHitController.instance.PlayerHit ();
			break;

		case OnClickInGame.Next:

			if(DataManager.instance.is_Demo_Match){
				Application.LoadLevel(Constants.MainMenu);
			}else{
				Application.LoadLevel("LevelSelection 1");
			}
			break;

		
		}
		
	}
	

}

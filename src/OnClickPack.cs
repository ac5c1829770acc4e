/*
 * Handles pack screen buttons: every click plays the button sound, then the Event set on the
 * button calls ShowNext or ShowPrivous on a DragSnapper, drives the Toggle flag of an Animator on
 * RefferenceObj, calls PackSelectionManager, or only plays the popup sound.
 */
using UnityEngine;

public enum OnClickPackEvent
{
	BatsManToggle,
	NextWindow,
	Back,
	NextBat,
	PreviousBat,
	NextBall,
	PriviousBall,
	BuyBall,
	BuyCoins,
	GoBabyGo
}
public class OnClickPack : MonoBehaviour {

	public GameObject RefferenceObj;
	public OnClickPackEvent Event;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		SoundManager.instance.buttonClick ();
		switch(Event)
		{
		case OnClickPackEvent.BatsManToggle:
			PackSelectionManager.instance.NextButton.gameObject.SetActive(true);
			break;
		case OnClickPackEvent.NextWindow:
			RefferenceObj.GetComponent<Animator>().SetBool("Toggle",true);
			PackSelectionManager.instance.SetPlayerStyle();
			break;
		case OnClickPackEvent.Back:
			// Toggle doubles as a second-window flag: the first Back clears it, and only with it
			// already false does Back leave the scene, to LevelSelection or, when unlimited_V is
			// set, MainMenu.
			if(RefferenceObj.GetComponent<Animator>().GetBool("Toggle")==true)
				RefferenceObj.GetComponent<Animator>().SetBool("Toggle",false);
			else 
			{
				if (!DataManager.instance.unlimited_V)
				{
					Application.LoadLevel("LevelSelection");
				}
				else 
				{
					Application.LoadLevel("MainMenu");

				}
			}
			break;
		case OnClickPackEvent.NextBat:
			RefferenceObj.GetComponent<DragSnapper>().ShowNext();
			break;
		case OnClickPackEvent.PreviousBat:
			RefferenceObj.GetComponent<DragSnapper>().ShowPrivous();
			break;
		// Ball and bat cases call the same methods; which object responds depends on the
		// DragSnapper on RefferenceObj.
		case OnClickPackEvent.NextBall:
			RefferenceObj.GetComponent<DragSnapper>().ShowNext();
			break;
		case OnClickPackEvent.PriviousBall:
			RefferenceObj.GetComponent<DragSnapper>().ShowPrivous();
			break;
		case OnClickPackEvent.BuyBall:
			SoundManager.instance.popUp();
			break;
		case OnClickPackEvent.BuyCoins:
			SoundManager.instance.popUp();
			break;
		case OnClickPackEvent.GoBabyGo:
			// SetBats runs before the DisplayLoading coroutine is started with GamePlay as its
			// argument.
			PackSelectionManager.instance.SetBats();
			PackSelectionManager.instance.StartCoroutine("DisplayLoading","GamePlay");
			break;
		}
	}
}

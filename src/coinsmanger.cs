/*
 * Drives a reward button whose GameObject name is a level index. Each frame it re-reads x. Once
 * DataManager.instance.levelcomplete[x] reaches 8 with the reward unclaimed, it plays "play" and
 * enables the button; once claimed, the button stays disabled with child 0 shown. OnClick claims
 * the reward: it passes 10 to Inventorymanager.instance.x with changer set, shows a "10" text on
 * the button, and saves collectedCoins[x] as true.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinsmanger : MonoBehaviour {
	public static coinsmanger instance;
	GameObject ded;
	public GameObject dedtext;
	public Transform ifopage;
	public int x;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		x = int.Parse(gameObject.name);
		if(DataManager.instance.levelcomplete[x] == 8 && !DataManager.instance.collectedCoins[x])
		{
			gameObject.GetComponent<Animator>().SetBool("play", true);
			gameObject.GetComponent<Button>().interactable = true;
		}
		if(DataManager.instance.collectedCoins[x])
		{
			gameObject.GetComponent<Button>().interactable = false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	public void OnClick()
	{
	    // Uses x from the last Update and repeats both checks, so a click after claiming adds
	    // nothing.
	    if(!DataManager.instance.collectedCoins[x] && DataManager.instance.levelcomplete[x] == 8)
		{
	        gameObject.GetComponent<Animator>().SetBool("play", false);
	        gameObject.GetComponent<Button>().interactable = false;
	        Inventorymanager.instance.x = 10;
	        Inventorymanager.instance.changer = true;
			
			ded = Instantiate(dedtext, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0) , Quaternion.identity) as GameObject;
			ded.GetComponent<Text>().text = "10";
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			ded.transform.SetParent(gameObject.transform);
				ded.GetComponent<RectTransform>().localScale =new Vector3(1,1,1);
				ded.GetComponent<RectTransform>().localPosition = new Vector3(2,1,0);
				DataManager.instance.collectedCoins[x] = true;
				DataManager.instance.Save();
         }
	}
}

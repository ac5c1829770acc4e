/*
 * Each frame sets this Text's label and color from DataManager.instance.batUnlocked[5]: 2 shows
 * "in Use" in green, 1 shows "equip" in red, and 0 shows "buy" in blue. Any other value leaves the
 * last label in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class bat6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(DataManager.instance.batUnlocked[5] == 2)
		{
			gameObject.GetComponent<Text>().text = "in Use";
			gameObject.GetComponent<Text>().color = Inventorymanager.instance.green;
		}
		if(DataManager.instance.batUnlocked[5] == 1)
		{
			gameObject.GetComponent<Text>().text = "equip";
			gameObject.GetComponent<Text>().color = Inventorymanager.instance.red;
		}
		if(DataManager.instance.batUnlocked[5] == 0)
		{
			gameObject.GetComponent<Text>().text = "buy";
			gameObject.GetComponent<Text>().color = Inventorymanager.instance.blue;
		}
	}
}

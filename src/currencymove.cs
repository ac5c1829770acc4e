/*
 * Each frame moves this rect 1.1 local units up with x fixed at 2 in the TeamSelect scene, or down
 * with x fixed at -200 in packselection. destry removes the object.
 */
using UnityEngine;

public class currencymove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Application.loadedLevelName == "TeamSelect")
		{
		   GetComponent<RectTransform>().localPosition = new Vector3(2,GetComponent<RectTransform>().localPosition.y + 1.1f,0);
		}
		
		if(Application.loadedLevelName == "packselection")
		{
		   GetComponent<RectTransform>().localPosition = new Vector3(-200,GetComponent<RectTransform>().localPosition.y  - 1.1f,0);
		}
			

	}
	private void destry()
	{
	    Destroy(gameObject);
	}
}

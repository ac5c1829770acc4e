using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress bars for nine levels. Each level has 8 steps, so a value of 4 shows a half-full bar and
/// "4/8". All three arrays need at least 9 entries.
/// </summary>
public class coinmanager : MonoBehaviour {
public Image[] levels ;
public Text[] levelstext;
public Image[] coins;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  for(int i = 0; i <9; i++)
	  {
	       levels[i].fillAmount = DataManager.instance.levelcomplete[i] / 8f;
	       levelstext[i].text = DataManager.instance.levelcomplete[i].ToString() + "/8"; 
	  }
	}
}

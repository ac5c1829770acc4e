/*
 * Handles a bat shop button whose GameObject name is the bat index.
 * DataManager.instance.batUnlocked holds one state per bat: 0 shows buy, 1 is owned, 2 is
 * equipped. Clicking a bat in state 0 checks its price against XP for bats 0 to 5, or against
 * coins for higher indices. If affordable, the bat is marked 1, a floating deduction text appears,
 * and the data is saved. Clicking a bat in state 1 equips it and drops every other owned bat from
 * 0 to 5 back to 1. The price and currency are handed to Inventorymanager through x, whichcurncy
 * and changer.
 */
using UnityEngine;
using UnityEngine.UI;
public class buybat : MonoBehaviour {
	public static buybat instance;
	GameObject ded;
	public GameObject dedtext;
	public GameObject mainpage;
	public GameObject infopage;
	/// <summary>
	/// Parent for the floating deduction text. This is separate from infopage, whose children are
	/// hidden after a purchase.
	/// </summary>
	public Transform ifopage;
	/// <summary>
	/// Bat index, parsed from this object's name on each click.
	/// </summary>
	public int x;

	// Use this for initialization
	void Start () {
		instance = this;
		Debug.Log(gameObject.transform.GetChild(0).GetComponent<Text>().text);
	
	}
	
	public void OnClick()
	{
		DataManager.instance.FlurryLogEvent("Click On Buy Bat Event");
		// int.Parse throws a FormatException if the name is not an integer. The result indexes
		// batUnlocked and mainpage's children directly.
		x = int.Parse(gameObject.name);
		print(x);
		if(DataManager.instance.batUnlocked[x] == 0)
		{
			SoundManager.instance.buttonClick();
		    gameObject.GetComponent<Button>().interactable = true;
		    // The price comes from the name of mainpage child x, then its child 1, then that
		    // child's child 0. A child named "250" gives a price of 250.
		    Inventorymanager.instance.x = int.Parse(mainpage.transform.GetChild(x).transform.GetChild(1).GetChild(0).name);
		    print(Inventorymanager.instance.x);

            // The two branches differ only in the currency checked, the whichcurncy value (0 or
            // 1), the extra child shown on the floating text, and the extra infopage child hidden.
            if(x <= 5)
            {

		        // An equal amount counts as enough, so 250 XP buys a 250 XP bat.
		        if(Inventorymanager.instance.x <= DataManager.instance.currentxp)
		        {
			        Inventorymanager.instance.whichcurncy = 0;
			        // The text spawns 10 units above the button, then is reparented to ifopage and
			        // pinned at local (-200, -300) with unit scale. Its final place is that local
			        // point, not the spawn point.
			        ded = Instantiate(dedtext, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 10, 0) , Quaternion.identity) as GameObject;
			        // Shows "-" plus the label in mainpage child x's child 2, so a label of "250"
			        // reads "-250".
			        ded.GetComponent<Text>().text = "-" + mainpage.transform.GetChild(x).transform.GetChild(2).GetComponent<Text>().text;
					// Sets changer alongside x and whichcurncy; no currency is subtracted within
					// this method.
					Inventorymanager.instance.changer = true;
			        ded.transform.SetParent(ifopage);
			        ded.GetComponent<RectTransform>().localScale =new Vector3(1,1,1);
			        ded.GetComponent<RectTransform>().localPosition = new Vector3(-200,-300,0);
			        // Marks the bat owned but not equipped, so the next click goes through the
			        // equip branch.
			        DataManager.instance.batUnlocked[x] = 1;
			        gameObject.transform.GetChild(0).GetComponent<Text>().text = "Equip";
			        gameObject.transform.GetChild(0).GetComponent<Text>().color = Inventorymanager.instance.red;
			        infopage.transform.GetChild(2).gameObject.SetActive(false);
			        DataManager.instance.Save();
		        }
		        else
		        {
			        // Child 1 of the button holds the error text; batUnlocked is left unchanged
			        // and nothing is saved.
			        gameObject.transform.GetChild(1).gameObject.SetActive(true);
			        gameObject.transform.GetChild(1).GetComponent<Text>().text = "Insufficient XP";
		        }
            }
            else if(x >5)
            {
            
                if(Inventorymanager.instance.x <= DataManager.instance.currentCoins)
		        {
			        Inventorymanager.instance.whichcurncy = 1;
			        ded = Instantiate(dedtext, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+10, 0) , Quaternion.identity) as GameObject;
			        ded.GetComponent<Text>().text= "-" + mainpage.transform.GetChild(x).transform.GetChild(2).GetComponent<Text>().text;
					Inventorymanager.instance.changer = true;
			        ded.transform.SetParent(ifopage);
			        ded.GetComponent<RectTransform>().localScale =new Vector3(1,1,1);
			        ded.GetComponent<RectTransform>().localPosition = new Vector3(-200,-300,0);
			        ded.transform.GetChild(0).gameObject.SetActive(true);
			        DataManager.instance.batUnlocked[x] = 1;
			        gameObject.transform.GetChild(0).GetComponent<Text>().text = "Equip";
			        gameObject.transform.GetChild(0).GetComponent<Text>().color = Inventorymanager.instance.red;
			        infopage.transform.GetChild(2).gameObject.SetActive(false);
			        infopage.transform.GetChild(3).gameObject.SetActive(false);
			        DataManager.instance.Save();
		        }
		        else
		        {
			        gameObject.transform.GetChild(1).gameObject.SetActive(true);
			        gameObject.transform.GetChild(1).GetComponent<Text>().text = "Insufficient coins";
		        }
		    }
		    
		}
		else if(DataManager.instance.batUnlocked[x] == 1)
		{
		    Debug.Log(x + "xxx");
		    // Each block sets bat x to 2 and lowers every other bat from 0 to 5 that is above 0
		    // back to 1, leaving bats at 0 alone. Afterwards exactly one bat in that range is at
		    // 2. Only indices 0 to 5 have a block here.
		    if(x ==0)
			{
			    DataManager.instance.batUnlocked[0]=2;

                if (DataManager.instance.batUnlocked[1] > 0)
                {
                    DataManager.instance.batUnlocked[1] = 1;
                }
                if (DataManager.instance.batUnlocked[2] > 0)
                {
                    DataManager.instance.batUnlocked[2] = 1;
                }
                if (DataManager.instance.batUnlocked[3] > 0)
                {
                    DataManager.instance.batUnlocked[3] = 1;
                }
                if (DataManager.instance.batUnlocked[4] > 0)
                {
                    DataManager.instance.batUnlocked[4] = 1;
                }
                if (DataManager.instance.batUnlocked[5] > 0)
                {
                    DataManager.instance.batUnlocked[5] = 1;
                }

				DataManager.instance.Save();		
		    }
		    if(x ==1)
			{
			    DataManager.instance.batUnlocked[1]=2;

                if (DataManager.instance.batUnlocked[0] > 0)
                {
                    DataManager.instance.batUnlocked[0] = 1;
                }
                if (DataManager.instance.batUnlocked[2] > 0)
                {
                    DataManager.instance.batUnlocked[2] = 1;
                }
                if (DataManager.instance.batUnlocked[3] > 0)
                {
                    DataManager.instance.batUnlocked[3] = 1;
                }
                if (DataManager.instance.batUnlocked[4] > 0)
                {
                    DataManager.instance.batUnlocked[4] = 1;
                }
                if (DataManager.instance.batUnlocked[5] > 0)
                {
                    DataManager.instance.batUnlocked[5] = 1;
                }
			     
				DataManager.instance.Save();		
		    }
		    if(x ==2)
			{
			    DataManager.instance.batUnlocked[2]=2;

                if (DataManager.instance.batUnlocked[1] > 0)
                {
                    DataManager.instance.batUnlocked[1] = 1;
                }
                if (DataManager.instance.batUnlocked[0] > 0)
                {
                    DataManager.instance.batUnlocked[0] = 1;
                }
                if (DataManager.instance.batUnlocked[3] > 0)
                {
                    DataManager.instance.batUnlocked[3] = 1;
                }
                if (DataManager.instance.batUnlocked[4] > 0)
                {
                    DataManager.instance.batUnlocked[4] = 1;
                }
                if (DataManager.instance.batUnlocked[5] > 0)
                {
                    DataManager.instance.batUnlocked[5] = 1;
                }
			     
				DataManager.instance.Save();		
		    }
		    if(x ==3)
			{
			    DataManager.instance.batUnlocked[3]=2;

                if (DataManager.instance.batUnlocked[1] > 0)
                {
                    DataManager.instance.batUnlocked[1] = 1;
                }
                if (DataManager.instance.batUnlocked[2] > 0)
                {
                    DataManager.instance.batUnlocked[2] = 1;
                }
                if (DataManager.instance.batUnlocked[0] > 0)
                {
                    DataManager.instance.batUnlocked[0] = 1;
                }
                if (DataManager.instance.batUnlocked[4] > 0)
                {
                    DataManager.instance.batUnlocked[4] = 1;
                }
                if (DataManager.instance.batUnlocked[5] > 0)
                {
                    DataManager.instance.batUnlocked[5] = 1;
                }
			     
				DataManager.instance.Save();		
		    }
		    if(x ==4)
			{
			    DataManager.instance.batUnlocked[4]=2;
		
                if (DataManager.instance.batUnlocked[1] > 0)
                {
                    DataManager.instance.batUnlocked[1] = 1;
                }
                if (DataManager.instance.batUnlocked[2] > 0)
                {
                    DataManager.instance.batUnlocked[2] = 1;
                }
                if (DataManager.instance.batUnlocked[3] > 0)
                {
                    DataManager.instance.batUnlocked[3] = 1;
                }
                if (DataManager.instance.batUnlocked[0] > 0)
                {
                    DataManager.instance.batUnlocked[0] = 1;
                }
                if (DataManager.instance.batUnlocked[5] > 0)
                {
                    DataManager.instance.batUnlocked[5] = 1;
                }
				DataManager.instance.Save();		
		    }
		    if(x ==5)
			{
			    DataManager.instance.batUnlocked[5]=2;
			
                if (DataManager.instance.batUnlocked[1] > 0)
                {
                    DataManager.instance.batUnlocked[1] = 1;
                }
                if (DataManager.instance.batUnlocked[2] > 0)
                {
                    DataManager.instance.batUnlocked[2] = 1;
                }
                if (DataManager.instance.batUnlocked[3] > 0)
                {
                    DataManager.instance.batUnlocked[3] = 1;
                }
                if (DataManager.instance.batUnlocked[0] > 0)
                {
                    DataManager.instance.batUnlocked[0] = 1;
                }
                if (DataManager.instance.batUnlocked[4] > 0)
                {
                    DataManager.instance.batUnlocked[4] = 1;
                }
				DataManager.instance.Save();		
		    }
		    // These lines run for any x in state 1, including indices above 5. The label turns to
		    // "in use" in green and the button stops taking clicks. Save runs again after the
		    // block's own save.
		    SoundManager.instance.buttonClick();
		   gameObject.transform.GetChild(0).GetComponent<Text>().text = "in use";
		   gameObject.transform.GetChild(0).GetComponent<Text>().color = Inventorymanager.instance.green;
		   gameObject.GetComponent<Button>().interactable = false;
		   DataManager.instance.Save();
		   
		 
		  
		}
		
	
		Debug.Log(gameObject.transform.GetChild(0).GetComponent<Text>().text);
	}
	
	
}

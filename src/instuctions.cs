/*
 * Moves a tutorial forward one stage per OnClick, swapping the highlight images and the note text
 * kept on destroy.ins. count starts at 0, so the first click shows stage 1. Stages 5 and 6 hide
 * the note and switch on the walker objects. The eighth click marks the tutorial done in
 * DataManager, saves and reloads the scene, so destroy no longer shows its tutorial panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class instuctions : MonoBehaviour {

    /// <summary>
    /// Set in Start rather than Awake, so it is not ready during other scripts' Awake.
    /// </summary>
    public static instuctions ins;
    public int count;
    public GameObject walker, walker1, walker2;
	// Use this for initialization
	void Start () {
       
        ins = this;
        count = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Each click raises count by one and runs the one matching stage; clicks after the eighth
    /// match no stage.
    /// </summary>
    public void OnClick()
    {
        count += 1;

        if(count == 1)
        {
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "killing zombies at this area will give you 4 runs!";


            destroy.ins.instr.gameObject.SetActive(false);
            

            destroy.ins.instr1.gameObject.SetActive(true);
        }

        if (count == 2)
        {
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "killing zombies at this area will give you 2 runs!";

            destroy.ins.instr1.gameObject.SetActive(false);


            destroy.ins.instr2.gameObject.SetActive(true);
        }
        
        if(count == 3)
        {
            
            destroy.ins.notes.gameObject.SetActive(false);


            destroy.ins.instr2.gameObject.SetActive(false);

            // Sets normal time again as the score highlight is shown.
            Time.timeScale = 1;
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "this shows your current score and target score that you need to achieve to clear this level!";


            destroy.ins.instr3.gameObject.SetActive(true);

        }
        if (count == 4)
        {
           
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "this shows the amount of balls you get per level. once ball count reaches zero, level failed!";


            destroy.ins.instr3.gameObject.SetActive(false);


            destroy.ins.instr4.gameObject.SetActive(true);

        }
        if(count == 5)
        {
            
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "when zombie reaches near batsman/bowler it will start attacking the player. once health is zero, level failed";
            destroy.ins.notes.gameObject.SetActive(false);


            destroy.ins.instr4.gameObject.SetActive(false);

            // The first walker appears to show zombies attacking the players.
            walker.SetActive(true);
            Time.timeScale = 1;
        }
        if(count == 6)
        {
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "when batsman and bowler are both being attacked by zombie, other zombies will try to penetrate your base";
            destroy.ins.notes.gameObject.SetActive(false);
            walker1.SetActive(true);
            walker2.SetActive(true);
        }
        if(count == 7)
        {
            destroy.ins.notes.transform.GetChild(0).GetComponent<Text>().text = "one zombie pentrating the base equals one wicket. when wicket count reaches 10, level failed";
        }
        if(count == 8)
        {
            destroy.ins.notes.gameObject.SetActive(false);
            // tuto is set before Save so the finished state is stored before the scene reloads.
            DataManager.instance.tuto = true;
            DataManager.instance.Save();
            Application.LoadLevel(Application.loadedLevel);
        }


    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// XP and coins of the shop screens. A purchase or reward sets x and whichcurncy, then raises
/// changer; the change is applied once, saved and shown.
/// </summary>
public class Inventorymanager : MonoBehaviour {
	public static Inventorymanager instance;
	public Color blue, red, green;
	public Text XP, Coin;
	public int x;
	// 0 takes x off XP, 1 off coins, any other value adds x to coins.
	public int whichcurncy = 2;
	public bool changer;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Show();
	}

	void Update()
	{
		if (changer)
		{
			changer = false;
			if (whichcurncy == 0)
			{
				DataManager.instance.currentxp -= x;
			}
			else if (whichcurncy == 1)
			{
				DataManager.instance.currentCoins -= x;
			}
			else
			{
				DataManager.instance.currentCoins += x;
			}
			whichcurncy = 2;
			DataManager.instance.Save();
			Show();
		}
	}

	void Show()
	{
		XP.text = "XP: " + DataManager.instance.currentxp;
		Coin.text = DataManager.instance.currentCoins.ToString();
	}
}

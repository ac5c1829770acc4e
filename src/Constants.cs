/*
 * Holds compile-time constants that other scripts read by class name, with no instance needed.
 * These are scene names for Application.LoadLevel, other identifier strings, integer values, and
 * descriptive text with embedded line breaks.
 */
using UnityEngine;


public class Constants : MonoBehaviour {

	/// <summary>
	/// These names must match scenes added to the build. MainMenu is loaded by the Main and Next
	/// buttons in OnClickEventInGame.
	/// </summary>
	public const string MainMenu = "MainMenu";
	public const string LevelSelect = "LevelSelection";
	public const string GamePlay = "GamePlay";
	public const string PackSelection = "PackSelection";
	public const string Tag_Ball = "Ball";
	public const string LiquidSpill = "LiquidSpill";
	public const string TeslaCoil = "TeslaCoil";

	/// <summary>
	/// The values rise by five, from 5 to 30, in declaration order.
	/// </summary>
	public const int HitPoint_WoodenLord = 5;
	public const int HitPoint_HellFire = 10;
	public const int HitPoint_LigtningStike = 15;
	public const int HitPoint_NinjaChop = 20;
	public const int HitPoint_TecnoKiller = 25;
	public const int HitPoint_WildStorm = 30;


	/// <summary>
	/// Each \n starts a new displayed line. The + joins are folded into one string at compile time.
	/// </summary>
	public const string Zombie_Walker01 = "THIS IS A WALKER ZOMBIE\n"+
		"HE LIKES TO STICK OUT HIS TOUNG WHILE CHAISING FOR HUMAN BRAINS";
	public const string Zombie_Walker02 = "HE IS ANOTHER WALKER INDEED "+
		"\nWITH THOSE EYEBALLS DANGLING AND SWINGING THROUGH HIS EYE SOCKETS HE CHATTERS HIS TEETH "+
		"\nWHILE STALKING HIS PRAY";
	public const string Zombie_Runner01 = "HOLY COW! THIS IS THE CREEPIEST OF THEM ALL "+
		"\nBEWARE FOLKS THIS ZOMBIE IS A RUNNER AND HE WILL EAT YOUR "+
		"\nGUT OUT AND LAUGH WHILE DOING IT";
	public const string Zombie_Runner02 = "HE IS A DAMN ";
	
	
	
	public const string Zombie_Jumper01 = "";
	public const string Zombie_Jumper02 =  "";
	public const string Zombie_Crawler01 = "";
	public const string Zombie_Crawler02 = "";
	public const string Zombie_Ghost01 = "";
	public const string Zombie_Ghost02 = "";
	public const string Zombie_Limpy01 = "";
	public const string Zombie_Limpy02 = "";
}

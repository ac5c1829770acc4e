/*
 * Passes do_throw on to Bowler.ins.Throwball and exposes itself through ins.
 */
using UnityEngine;

public class bowler_controller : MonoBehaviour {
    public static bowler_controller ins;
   void Awake()
   {
   ins = this;
   }
   
	public void do_throw()
	{
		Bowler.ins.Throwball();
	}
}

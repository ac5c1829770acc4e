using UnityEngine;

/// <summary>
/// ins is set in Start, so it points to whichever splat ran Start last. Pooled splats share this
/// script.
/// </summary>
public class bloodsplat : MonoBehaviour {
	public static bloodsplat ins;

	
	
	// Use this for initialization
	void Start () {
		ins= this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Switches the splat off so the blood pool can reuse it.
	/// </summary>
	public void StopA()
	{
	    gameObject.GetComponent<Animator>().SetBool("disp", false);
	    gameObject.SetActive(false);
	}
		
}

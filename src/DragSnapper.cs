using UnityEngine;

/// <summary>
/// A row of pages, bats or balls: the children of this object. Next and previous move the shown
/// item by one within the row and slide the row by the distance between the two items.
/// </summary>
public class DragSnapper : MonoBehaviour {
	public static DragSnapper instance;
	int current;
	Vector3 target;
	bool moved;

	void Awake()
	{
		instance = this;
	}

	public int GetCurrentTarget
	{
		get { return current; }
	}

	public void ShowNext()
	{
		if (current < transform.childCount - 1)
		{
			current++;
			Snap(current - 1);
		}
	}

	public void ShowPrivous()
	{
		if (current > 0)
		{
			current--;
			Snap(current + 1);
		}
	}

	void Snap(int previous)
	{
		if (!moved)
		{
			target = transform.localPosition;
			moved = true;
		}
		target.x -= transform.GetChild(current).localPosition.x - transform.GetChild(previous).localPosition.x;
		LeanTween.cancel(gameObject);
		LeanTween.moveLocal(gameObject, target, 0.3f).setEase(LeanTweenType.easeInOutQuad);
	}
}

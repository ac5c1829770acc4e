/*
 * Treats a RectTransform's width as a bar value. Start publishes the instance in ins and sets the
 * width to MaxValue, and SetSliderValue maps a fraction onto the width.
 */
using UnityEngine;

public class CustomSlider : MonoBehaviour
{
    public static CustomSlider ins;
    RectTransform ThisRectTransform;
    public float MaxValue;
    public float MinValue;
    Rect Buffer;
	// Use this for initialization
	void Start ()
	{
	    ins = this;
        ThisRectTransform = GetComponent<RectTransform>();
	    ThisRectTransform.sizeDelta = new Vector2(MaxValue, ThisRectTransform.rect.height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetSliderValue(float Value)
    {
        // Value 0 gives MinValue and 1 gives MaxValue. With Min 20, Max 220 and Value 0.5 the
        // width is 120.
        ThisRectTransform.sizeDelta = new Vector2((MaxValue - MinValue) * Value + MinValue,
            ThisRectTransform.rect.height);
    }
}

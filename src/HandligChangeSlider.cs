using UnityEngine;
using UnityEngine.UI;

public class HandligChangeSlider : MonoBehaviour {

	public float handling;
	public Image handlingImage;

	
	void Start () {

		// Starts the handling bar a quarter full.
		handlingImage.fillAmount = 0.25f;

	}
	
	// Update is called once per frame
	void Update () {

	}
}

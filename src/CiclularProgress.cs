/*
 * At Start, drives the renderer material's _Progress value from 0 up to 1 over timeToComplete
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CiclularProgress : MonoBehaviour {

	public int timeToComplete = 3;

	void Start () {
		StartCoroutine(RadialProgress(timeToComplete));
	}

	IEnumerator RadialProgress(float time) {
		var rate = 1.0f/time;
		var i = 0.0f;
		while (i<1.0f) {
			// rate is 1/time, so with timeToComplete 3 each frame adds deltaTime/3; the last frame
			// can push i slightly past 1.
			i += Time.deltaTime * rate;
			this.gameObject.GetComponent<Renderer>().material.SetFloat("_Progress", i);

			yield return 0;
		}
	}
}

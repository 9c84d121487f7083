/*
 * Plays the start clip once and then loops the loop clip on the same AudioSource. Both steps run
 * in one coroutine started from Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent (typeof (AudioSource))]
public class AudioLooper: MonoBehaviour{

	public AudioClip start;
	public AudioClip loop;

	private void Start(){

		StartCoroutine (Play ());
	}

	IEnumerator Play(){
		//Play starting clip, wait til its over
		GetComponent<AudioSource> ().clip = start;
		GetComponent<AudioSource> ().Play ();
		// Waits the clip's length in scaled seconds, then switches clips, so a change in timeScale
		// moves the switch point.
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
		//Loop the loop
		GetComponent<AudioSource> ().clip = loop;
		// Looping is set only after the start clip ends, so the intro is never repeated.
		GetComponent<AudioSource> ().loop = true;
		GetComponent<AudioSource> ().Play ();
	}
}

/*
 * Handles menu clicks: each plays clickSnd on the attached AudioSource, then loads the book or
 * card AR scene, or stores a target link and the current scene name in ParentalGatesController
 * before opening the parental gate scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBookOrCardCanvasController : MonoBehaviour {
	public AudioClip clickSnd;

	// Use this for initialization
	void Start () {
		// Stops the screen dimming or locking from here on.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void OnBookClick() {
		AudioSource aud = GetComponent<AudioSource> ();
		aud.PlayOneShot (clickSnd);
		SceneManager.LoadScene ("ARSceneBook");
	}

	public void OnCardClick() {
		AudioSource aud = GetComponent<AudioSource> ();
		aud.PlayOneShot (clickSnd);
		SceneManager.LoadScene ("ARSceneCard");
	}

	public void OnShoppingClick() {
		AudioSource aud = GetComponent<AudioSource> ();
		aud.PlayOneShot (clickSnd);
		StartCoroutine(StartParentalGate());
	}

	IEnumerator StartParentalGate() {
		ParentalGatesController.NavigateToURL = "https://www.storypublisher.example/book/play-book/ar-book";
		ParentalGatesController.PrevSceneName = SceneManager.GetActiveScene().name;

		// Waits one second after the click sound before the gate scene loads.
		yield return new WaitForSeconds(1f);

		SceneManager.LoadScene ("ParentalGates01");
	}
}

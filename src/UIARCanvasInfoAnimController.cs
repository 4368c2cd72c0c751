/*
 * Hides the info panel and its buttons: OnAnimCloseInfo looks up each element by name, makes the
 * image fully transparent and unclickable, and disables the three buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIARCanvasInfoAnimController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnAnimCloseInfo() {
		// Find returns null for absent or inactive objects, which would make GetComponent throw.
		GameObject imgInfo = GameObject.Find ("imgInfo");
		RawImage imgInfoRawImage = imgInfo.GetComponent<RawImage> ();
		// Alpha zero hides the image while it stays active and findable.
		imgInfoRawImage.color = new Color (1f, 1f, 1f, 0f);
		imgInfoRawImage.raycastTarget = false;

		GameObject btnInfoClose = GameObject.Find ("btnInfoClose");
		Button btnInfoCloseButton = btnInfoClose.GetComponent<Button> ();

		GameObject btnOrderBook = GameObject.Find ("btnOrderBook");
		Button btnOrderBookButton = btnOrderBook.GetComponent<Button> ();

		GameObject btnOpenWebBrowser = GameObject.Find ("btnOpenWebBrowser");
		Button btnOpenWebBrowserButton = btnOpenWebBrowser.GetComponent<Button> ();

		btnInfoCloseButton.enabled = false;
		btnOrderBookButton.enabled = false;
		btnOpenWebBrowserButton.enabled = false;
	}
}

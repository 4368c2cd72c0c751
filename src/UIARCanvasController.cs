/*
 * Button handlers for the AR screen overlay: sound toggle, hold-to-rotate, photo capture, info
 * panel, web browser panel and navigation to other scenes. Most handlers first play clickSnd
 * through this object's AudioSource. Static flags carry state beyond this component: bSoundOn
 * survives scene loads, and rotateOnDrag reads bRotateLeft and bRotateRight every frame. Photo
 * capture hides tagged objects and saves a JPG through CaptureAndSave, and a coroutine shows those
 * objects again two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class UIARCanvasController : MonoBehaviour
{

    public AudioClip clickSnd;
    public AudioClip shutterSnd;

    public Sprite imgSoundOn;
    public Sprite imgSoundOff;

    public Canvas openWebBrowserCanvas;

    /// <summary>
    /// Static, so the mute choice persists when this scene loads again; Start and
    /// OnToggleSoundClick apply it to AudioListener.pause and to the button sprite.
    /// </summary>
    static bool bSoundOn = true;
    /// <summary>
    /// Holds true from pointer down to pointer up on a rotate button; while either flag is true,
    /// rotateOnDrag turns its object 5 degrees per frame.
    /// </summary>
    public static bool bRotateLeft = false;
    public static bool bRotateRight = false;

    /// <summary>
    /// Objects hidden for a capture, waiting for FinishCameraCapture to reactivate them.
    /// </summary>
    List<GameObject> hiddenGameObjectList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        // Screen.sleepTimeout is in seconds, so the display may sleep after ten idle minutes.
        Screen.sleepTimeout = 600;
        // Reapplies the stored mute state, which an earlier visit to the scene may have changed.
        AudioListener.pause = !bSoundOn;

        SetupSoundButton();

        // The web browser panel starts hidden until OnOpenWebBrowserClick enables it.
        openWebBrowserCanvas.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Logs every frame while a rotate button is held; the rotation itself happens in
        // rotateOnDrag.
        if (bRotateLeft)
        {
            Debug.Log("Rotate Left");
        }

        if (bRotateRight)
        {
            Debug.Log("Rotate Right");
        }
    }

    public void OnRotateLeftPointerDown()
    {
        Debug.Log("OnRotateLeftPointerDown");
        bRotateLeft = true;
    }

    public void OnRotateLeftPointerUp()
    {
        Debug.Log("OnRotateLeftPointerUp");
        bRotateLeft = false;
    }

    public void OnRotateRightPointerDown()
    {
        Debug.Log("OnRotateRightPointerDown");
        bRotateRight = true;
    }

    public void OnRotateRightPointerUp()
    {
        Debug.Log("OnRotateRightPointerUp");
        bRotateRight = false;
    }

    public void OnCameraCaptureClick()
    {
        Debug.Log("OnCameraCaptureClick");

        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(shutterSnd);       

        // Set hidden
        GameObject[] hiddenObjList = GameObject.FindGameObjectsWithTag("HiddenOnCameraCapture");
        // Added to any still hidden by an earlier capture; the list is cleared once they are shown again.
        foreach (GameObject obj in hiddenObjList)
        {
            // FindGameObjectsWithTag does not return inactive objects, so this list holds the only
            // references needed to show them again.
            obj.SetActive(false);
            hiddenGameObjectList.Add(obj);
        }

        // Uses the first CaptureAndSave found in the scene, and requests the capture while the
        // tagged objects are inactive.
        CaptureAndSave capture = GameObject.FindObjectOfType<CaptureAndSave>();
        capture.CaptureAndSaveToAlbum(ImageType.JPG);

        StartCoroutine(FinishCameraCapture());
    }

    IEnumerator FinishCameraCapture()
    {
        // The tagged objects stay hidden for these two seconds.
        yield return new WaitForSeconds(2);

        Debug.Log("FinishCameraCapture");

        // Set visible
        foreach (GameObject obj in hiddenGameObjectList)
        {
            Debug.Log(obj);
            obj.SetActive(true);
        }
        // Cleared so the next capture starts with only the objects it hides.
        hiddenGameObjectList.Clear();
    }

    public void OnBackClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        SceneManager.LoadScene("BookOrCard");
    }

    public void OnScreenClick()
    {
        Debug.Log("Screen Click");
        // Acts on the first ImageTargetBehaviour found, if there is one: it plays that target's
        // audio and rewinds the animation on its first child.
        EasyAR.ImageTargetBehaviour it = GameObject.FindObjectOfType<EasyAR.ImageTargetBehaviour>();
        if (it != null)
        {
            AudioSource aud = it.GetComponent<AudioSource>();
            aud.Play();

            Transform imgObj = it.transform.GetChild(0);
            if (imgObj != null)
            {
                Animation anim = imgObj.GetComponent<Animation>();
                if (anim != null)
                {
                    anim.Rewind();
                }
            }
        }
    }

    public void OnToggleSoundClick()
    {
        Debug.Log("Toggle Sound");

        // The click plays only when sound is being turned on, so turning sound off makes no click.
        bSoundOn = !bSoundOn;

        if (bSoundOn)
        {
            AudioSource aud = GetComponent<AudioSource>();
            aud.PlayOneShot(clickSnd);
        }

        AudioListener.pause = !bSoundOn;

        SetupSoundButton();
    }

    /// <summary>
    /// Finds the toggle button by name and shows imgSoundOn or imgSoundOff to match bSoundOn; if
    /// the object has no Image, the sprite is left as it is.
    /// </summary>
    void SetupSoundButton()
    {
        GameObject btnToggleSoundObj = GameObject.Find("btnToggleSound");
        Image img = btnToggleSoundObj.GetComponent<Image>();
        if (img != null)
        {
            if (bSoundOn)
            {
                img.sprite = imgSoundOn;
            }
            else
            {
                img.sprite = imgSoundOff;
            }
        }
    }

    public void OnLogoClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        Application.OpenURL("https://www.publisher.example");
    }

    public void OnOrderBookClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);
     
        StartCoroutine(StartParentalGate());
    }

    IEnumerator StartParentalGate()
    {
        // The statics are set before the load, so the gate scene's Start shows this URL and its
        // cancel returns to the current scene.
        ParentalGatesController.NavigateToURL = "https://www.publisher.example/shop/ar-edition";
        ParentalGatesController.PrevSceneName = SceneManager.GetActiveScene().name;
        // Waits one second after the click before switching to the gate scene.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("ParentalGates01");
    }

    public void OnOpenWebBrowserClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        openWebBrowserCanvas.enabled = true;
    }

    public void OnOpenWebBrowserDoneClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);     

        openWebBrowserCanvas.enabled = false;
    }

    public void OnInfoClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        GameObject infoObj = GameObject.Find("imgInfo");        
        RawImage img = infoObj.GetComponent<RawImage>();

        GameObject infoCloseBtnObj = GameObject.Find("btnInfoClose");
        Button infoCloseBtn = infoCloseBtnObj.GetComponent<Button>();

        GameObject orderBookBtnObj = GameObject.Find("btnOrderBook");
        Button orderBookBtn = orderBookBtnObj.GetComponent<Button>();

        GameObject openWebBrowserBtnObj = GameObject.Find("btnOpenWebBrowser");
        Button openWebBrowserBtn = openWebBrowserBtnObj.GetComponent<Button>();

        // The alpha decides the toggle. At 0.5 or below, the panel becomes opaque and its three
        // buttons are enabled. Above 0.5, the panel becomes transparent, lets clicks pass through,
        // and its buttons are disabled. Only the Button components change, so the hidden buttons
        // still exist but ignore clicks.
        if (img.color.a <= 0.5f)
        {
            img.color = new Color(1, 1, 1, 1);
            img.raycastTarget = true;

            infoCloseBtn.enabled = true;
            orderBookBtn.enabled = true;
            openWebBrowserBtn.enabled = true;
        }
        else
        {
            img.color = new Color(1, 1, 1, 0);
            img.raycastTarget = false;

            infoCloseBtn.enabled = false;
            orderBookBtn.enabled = false;
            openWebBrowserBtn.enabled = false;
        }
        
    }

    public void OnInfoCloseClick()
    {
        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        GameObject infoObj = GameObject.Find("imgInfo");
        RawImage img = infoObj.GetComponent<RawImage>();

        Animation anim = infoObj.GetComponent<Animation>();

        // Stops the panel's animation before forcing the alpha to 0, then disables the same three
        // buttons as the hide branch of OnInfoClick.
        anim.Stop();
        img.color = new Color(1, 1, 1, 0);
        img.raycastTarget = false;

        GameObject infoCloseBtnObj = GameObject.Find("btnInfoClose");
        Button infoCloseBtn = infoCloseBtnObj.GetComponent<Button>();

        GameObject orderBookBtnObj = GameObject.Find("btnOrderBook");
        Button orderBookBtn = orderBookBtnObj.GetComponent<Button>();

        GameObject openWebBrowserBtnObj = GameObject.Find("btnOpenWebBrowser");
        Button openWebBrowserBtn = openWebBrowserBtnObj.GetComponent<Button>();

        infoCloseBtn.enabled = false;
        orderBookBtn.enabled = false;
        openWebBrowserBtn.enabled = false;
    }
}

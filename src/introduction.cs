/*
 * Intro screen component: a pointer click plays clickSnd and fires the Animator trigger
 * intro_click, and OnIntroductionEnded loads the BookOrCard scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class introduction : MonoBehaviour, IPointerClickHandler {

    bool click = false;
    public AudioClip clickSnd;
    // Use this for initialization
    void Start ()
    {
        Debug.Log("Introduction Start");
        // Lets physics raycasts hit trigger colliders; this is a global setting that stays on
        // after the scene changes.
        Physics.queriesHitTriggers = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnIntroductionEnded()
    {
        Debug.Log("OnIntroductionEnd");

        SceneManager.LoadScene("BookOrCard");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Introduction OnPointerClick");

        AudioSource aud = GetComponent<AudioSource>();
        aud.PlayOneShot(clickSnd);

        Animator tgtAnim = GetComponent<Animator>();
        Debug.Log(tgtAnim);
        tgtAnim.SetTrigger("intro_click");
    }
}

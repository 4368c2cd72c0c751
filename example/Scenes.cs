// The scenes' contents. Scene files are not written, so each scene's objects are built here, as the
// scene would hold them, as soon as SceneManager loads it.
using System;
using EasyAR;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The AR canvas buttons carrying this tag are btnBack, btnCapture, btnLogo, btnInfo and
    /// btnToggleSound; btnScreen and the info-panel buttons do not carry it.
    /// </summary>
    const string HiddenOnCameraCapture = "HiddenOnCameraCapture";

    /// <summary>
    /// Has the host build every scene that is loaded from now on, loads this one and runs its first
    /// frame.
    /// </summary>
    public static void Start(string sceneName)
    {
        // Set before the first load, so that scene and every later SceneManager.LoadScene call
        // made by game code go through Build.
        Host.SceneLoaded = Build;
        SceneManager.LoadScene(sceneName);
        // The first frame runs Awake and Start on the objects Build just made.
        Host.Frame();
    }

    public static void Build(string sceneName)
    {
        // A scene name not listed here loads as an empty scene with no objects.
        switch (sceneName)
        {
            case "Introduction":
                GameObject intro = new GameObject("Introduction");
                intro.AddComponent<AudioSource>();
                intro.AddComponent<Animator>();
                // Components are found by type, not order, so the AudioSource and Animator only
                // need to exist before the first frame.
                intro.AddComponent<introduction>().clickSnd = Clip("click");
                break;
            case "BookOrCard":
                GameObject menuObj = new GameObject("Canvas");
                menuObj.AddComponent<AudioSource>();
                UIBookOrCardCanvasController menu = menuObj.AddComponent<UIBookOrCardCanvasController>();
                menu.clickSnd = Clip("click");
                // Each button is its own root object, named as the tap command names it. Its click
                // goes straight to the controller's method.
                AddButton("btnBook", menu.OnBookClick);
                AddButton("btnCard", menu.OnCardClick);
                AddButton("btnShopping", menu.OnShoppingClick);
                break;
            case "ARSceneBook":
            case "ARSceneCard":
                // The two AR scenes are built alike; the name only chooses the page sound.
                BuildARScene(sceneName);
                break;
            case "ParentalGates01":
                new GameObject("ParentalGates").AddComponent<ParentalGatesController>();
                new GameObject("btnCancel").AddComponent<Button>();
                new GameObject("txtURL").AddComponent<Text>();
                new GameObject("txtQuestion").AddComponent<Text>();
                // Runs for 0 through 10 inclusive, giving eleven answer buttons. Each has its
                // label as a child, so GetComponentInChildren on the button reaches the text.
                for (int i = 0; i <= 10; i++)
                {
                    GameObject answer = new GameObject("btnAnswer" + i);
                    answer.tag = "answer";
                    answer.AddComponent<Button>();
                    GameObject label = new GameObject("txtAnswer" + i);
                    label.transform.parent = answer.transform;
                    label.AddComponent<Text>();
                }
                break;
        }
    }

    static void BuildARScene(string sceneName)
    {
        // Falls back to an empty string when the EASYAR_KEY variable is unset.
        new GameObject("EasyAR").AddComponent<EasyARBehaviour>().Key = Environment.GetEnvironmentVariable("EASYAR_KEY") ?? string.Empty;

        GameObject target = new GameObject("ImageTarget");
        target.AddComponent<ImageTargetBehaviour>();
        // Strips the seven letters of "ARScene": "ARSceneBook" gives the clip "BookPage", and
        // "ARSceneCard" gives "CardPage".
        target.AddComponent<AudioSource>().clip = Clip(sceneName.Substring("ARScene".Length) + "Page");
        GameObject model = new GameObject("Model");
        // As a child, the model is active in the hierarchy only while ImageTarget is.
        model.transform.parent = target.transform;
        model.AddComponent<Animation>();
        model.AddComponent<rotateOnDrag>();

        new GameObject("CaptureAndSave").AddComponent<CaptureAndSave>();

        GameObject canvasObj = new GameObject("Canvas");
        canvasObj.AddComponent<AudioSource>();
        UIARCanvasController ar = canvasObj.AddComponent<UIARCanvasController>();
        ar.clickSnd = Clip("click");
        ar.shutterSnd = Clip("shutter");
        ar.imgSoundOn = new Sprite { name = "SoundOn" };
        ar.imgSoundOff = new Sprite { name = "SoundOff" };

        GameObject web = new GameObject("WebCanvas");
        ar.openWebBrowserCanvas = web.AddComponent<Canvas>();
        // The done button sits under WebCanvas; the canvas component itself is what the controller
        // gets to show or hide.
        AddButton("btnWebDone", ar.OnOpenWebBrowserDoneClick).transform.parent = web.transform;

        AddButton("btnBack", ar.OnBackClick).gameObject.tag = HiddenOnCameraCapture;
        AddButton("btnCapture", ar.OnCameraCaptureClick).gameObject.tag = HiddenOnCameraCapture;
        AddButton("btnLogo", ar.OnLogoClick).gameObject.tag = HiddenOnCameraCapture;
        AddButton("btnInfo", ar.OnInfoClick).gameObject.tag = HiddenOnCameraCapture;
        AddButton("btnScreen", ar.OnScreenClick);
        Button sound = AddButton("btnToggleSound", ar.OnToggleSoundClick);
        sound.gameObject.tag = HiddenOnCameraCapture;
        // This Image holds the sprite the sound toggle swaps between imgSoundOn and imgSoundOff.
        sound.gameObject.AddComponent<Image>();

        GameObject info = new GameObject("imgInfo");
        RawImage panel = info.AddComponent<RawImage>();
        // The panel starts hidden: fully transparent and not catching raycasts. The three buttons
        // below start disabled to match, and they are separate root objects, not children of
        // imgInfo.
        panel.color = new Color(1, 1, 1, 0);
        panel.raycastTarget = false;
        info.AddComponent<Animation>();
        info.AddComponent<UIARCanvasInfoAnimController>();
        // While disabled, a tap finds no pointer handler on these buttons, so Program.Tap reports
        // nothing to tap.
        AddButton("btnInfoClose", ar.OnInfoCloseClick).enabled = false;
        AddButton("btnOrderBook", ar.OnOrderBookClick).enabled = false;
        AddButton("btnOpenWebBrowser", ar.OnOpenWebBrowserClick).enabled = false;
    }

    static Button AddButton(string name, UnityAction onClick)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A blank placeholder: the game's sounds are not part of its scripts.
    /// </summary>
    static AudioClip Clip(string name)
    {
        // The name is the only content. Audio log lines print it, as in "plays click".
        return new AudioClip { name = name };
    }
}

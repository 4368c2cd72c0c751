// One test a job of shared/JOBS.md. Each loads its scene with the example's own scene building and
// drives it with the example's commands; results are read from the objects and the printed lines.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EasyAR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Console output is process-wide, so each test instance redirects it here in its constructor
    /// and reads its results back from this writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
    }

    static string ActiveScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    string Printed(Action action)
    {
        // Clearing first means each call returns only what its own action printed.
        output.GetStringBuilder().Clear();
        action();
        return output.ToString();
    }

    string Load(string sceneName)
    {
        return Printed(() => Scenes.Start(sceneName));
    }

    string Run(params string[] lines)
    {
        // Calls Program.Run directly, so an exception is not caught and logged as in Main, and it
        // fails the test.
        return Printed(() => Array.ForEach(lines, Program.Run));
    }

    static string Label(string name)
    {
        // Find skips inactive objects, so an absent or hidden label throws here instead of
        // returning text.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void IntroTapClicksAndTriggersThenItsEndOpensTheMenu()
    {
        Load("Introduction");
        string tapped = Run("tap Introduction");
        Assert.Contains("Audio: Introduction plays click", tapped);
        Assert.Contains("Animator: Introduction trigger intro_click", tapped);
        // Delivers the message the intro's end would send, without waiting for any animation.
        Run("send Introduction OnIntroductionEnded");
        Assert.Equal("BookOrCard", ActiveScene);
    }

    [Fact]
    public void MenuOpensEachARSceneAndBackReturns()
    {
        Load("BookOrCard");
        Run("tap btnBook");
        Assert.Equal("ARSceneBook", ActiveScene);
        Run("tap btnBack");
        Assert.Equal("BookOrCard", ActiveScene);
        Run("tap btnCard");
        Assert.Equal("ARSceneCard", ActiveScene);
    }

    [Fact]
    public void ShopLinksSetTheGateAndOpenItOneSecondLater()
    {
        Load("BookOrCard");
        AssertGateOpensOneSecondLater("BookOrCard", "https://www.storypublisher.example/book/play-book/ar-book", "tap btnShopping");
        Load("ARSceneCard");
        AssertGateOpensOneSecondLater("ARSceneCard", "https://www.publisher.example/shop/ar-edition", "tap btnInfo", "tap btnOrderBook");
    }

    void AssertGateOpensOneSecondLater(string sceneName, string url, params string[] taps)
    {
        // Counting from the last tap, its own frame plus the eight of "wait 0.8" put the clock 900
        // ms past the click. A one-second delay has not run yet. The single frame of "wait 0.1"
        // reaches 1000 ms.
        Run(taps.Append("wait 0.8").ToArray());
        Assert.Equal(sceneName, ActiveScene);
        Assert.Equal(url, ParentalGatesController.NavigateToURL);
        Assert.Equal(sceneName, ParentalGatesController.PrevSceneName);
        Run("wait 0.1");
        Assert.Equal("ParentalGates01", ActiveScene);
    }

    [Fact]
    public void GateOpensTheURLOnlyForTheProductAndAlwaysReturns()
    {
        // These are static fields, so they survive each LoadScene that the loop and the cancel
        // case perform.
        ParentalGatesController.NavigateToURL = "https://shop.example/";
        ParentalGatesController.PrevSceneName = "BookOrCard";
        foreach (bool correct in new[] { true, false })
        {
            Load("ParentalGates01");
            Assert.Equal("https://shop.example/", Label("txtURL"));
            // Accepts only one-digit factors from 1 to 9 in the exact "a x b = ?" form.
            Match question = Regex.Match(Label("txtQuestion"), @"^([1-9]) x ([1-9]) = \?$");
            Assert.True(question.Success);
            string product = (int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value)).ToString();
            string[] labels = Enumerable.Range(0, 11).Select(i => Label("txtAnswer" + i)).ToArray();
            Assert.Contains(product, labels);
            // With correct, the index is the first label equal to the product; otherwise it is the
            // first label that differs. Labels were read in order 0 to 10, so the index matches
            // the btnAnswer name.
            string answered = Run("tap btnAnswer" + Array.FindIndex(labels, label => (label == product) == correct));
            Assert.Equal(correct, answered.Contains("OpenURL: https://shop.example/"));
            Assert.Equal("BookOrCard", ActiveScene);
        }
        Load("ParentalGates01");
        Assert.DoesNotContain("OpenURL", Run("tap btnCancel"));
        Assert.Equal("BookOrCard", ActiveScene);
    }

    [Fact]
    public void ModelTurnsWhileAButtonIsHeldAndByDrag()
    {
        Load("ARSceneBook");
        Transform model = GameObject.Find("Model").transform;
        Run("send Canvas OnRotateLeftPointerDown");
        // Each send is followed by exactly one frame, so every value here is the total of the
        // per-frame turns accumulated so far.
        Assert.Equal(5, model.eulerAngles.Y);
        Run("send Canvas OnRotateRightPointerDown");
        Assert.Equal(10, model.eulerAngles.Y);
        Run("send Canvas OnRotateLeftPointerUp");
        Assert.Equal(5, model.eulerAngles.Y);
        // "drag 2" runs its own three frames with Mouse X at 2 and no frame after them.
        Run("send Canvas OnRotateRightPointerUp", "drag 2");
        Assert.Equal(-5, model.eulerAngles.Y);
    }

    [Fact]
    public void CaptureSavesWithoutTheTaggedObjectsThatReturnAfterTwoSeconds()
    {
        Load("ARSceneBook");
        string saved = Run("tap btnCapture");
        Assert.Contains("Audio: Canvas plays shutter", saved);
        // Single also checks that the capture was saved exactly once.
        string photo = saved.Split(Environment.NewLine).Single(line => line.StartsWith("CaptureAndSave: JPG saved"));
        Assert.Contains("Model", photo);
        Assert.DoesNotContain("btnBack", photo);
        // The tap's frame plus 18 frames puts the clock 1900 ms after the click, so the buttons
        // are still hidden; the next frame reaches 2000 ms.
        Run("wait 1.8");
        Assert.Null(GameObject.Find("btnBack"));
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("btnBack"));

        // A second capture within the two seconds still brings them back.
        Run("tap btnCapture", "wait 1", "send Canvas OnCameraCaptureClick", "wait 3");
        Assert.NotNull(GameObject.Find("btnBack"));
    }

    [Fact]
    public void SoundToggleMutesSwapsTheSpriteAndHoldsAcrossScenes()
    {
        Load("ARSceneBook");
        Image button = GameObject.Find("btnToggleSound").GetComponent<Image>();
        Assert.Equal("SoundOn", button.sprite.name);
        Assert.DoesNotContain("plays click", Run("tap btnToggleSound"));
        Assert.True(AudioListener.pause);
        Assert.Equal("SoundOff", button.sprite.name);

        // Cleared by hand, so that finding it true after loading ARSceneCard shows the new scene
        // set it itself.
        AudioListener.pause = false;
        Load("ARSceneCard");
        button = GameObject.Find("btnToggleSound").GetComponent<Image>();
        Assert.True(AudioListener.pause);
        Assert.Equal("SoundOff", button.sprite.name);
        Assert.Contains("plays click", Run("tap btnToggleSound"));
        Assert.False(AudioListener.pause);
        Assert.Equal("SoundOn", button.sprite.name);
    }

    [Fact]
    public void InfoPanelShowsAndHidesWithItsButtons()
    {
        Load("ARSceneBook");
        Run("tap btnInfo");
        AssertInfoShown(true);
        Run("tap btnInfo");
        AssertInfoShown(false);
        Run("tap btnInfo");
        Assert.Contains("Animation: imgInfo stop", Run("tap btnInfoClose"));
        AssertInfoShown(false);
        Run("tap btnInfo", "send imgInfo OnAnimCloseInfo");
        AssertInfoShown(false);
    }

    static void AssertInfoShown(bool shown)
    {
        RawImage panel = GameObject.Find("imgInfo").GetComponent<RawImage>();
        // The alpha must be exactly 1 or 0, with no fade in between.
        Assert.Equal(shown ? 1 : 0, panel.color.a);
        Assert.Equal(shown, panel.raycastTarget);
        foreach (string name in new[] { "btnInfoClose", "btnOrderBook", "btnOpenWebBrowser" })
        {
            Assert.Equal(shown, GameObject.Find(name).GetComponent<Button>().enabled);
        }
    }

    [Fact]
    public void WebCanvasStartsHiddenAndOpensAndCloses()
    {
        Load("ARSceneBook");
        Canvas web = GameObject.Find("WebCanvas").GetComponent<Canvas>();
        Assert.False(web.enabled);
        Run("tap btnInfo", "tap btnOpenWebBrowser");
        Assert.True(web.enabled);
        Run("tap btnWebDone");
        Assert.False(web.enabled);
    }

    [Fact]
    public void LogoOpensThePublisherSite()
    {
        Load("ARSceneCard");
        // The newline after the address proves the URL ends there and is not a longer address.
        Assert.Contains("OpenURL: https://www.publisher.example" + Environment.NewLine, Run("tap btnLogo"));
    }

    [Fact]
    public void ScreenTapReplaysThePageSoundAndRewindsTheModel()
    {
        Load("ARSceneCard");
        string tapped = Run("tap btnScreen");
        Assert.Contains("Audio: ImageTarget plays CardPage", tapped);
        Assert.Contains("Animation: Model rewind", tapped);
    }

    [Fact]
    public void ARStartUpIsRefusedOnceAndPauseResumeAndQuitReachTheSDK()
    {
        string loaded = Load("ARSceneBook");
        Assert.Contains("EasyAR: the key was refused", loaded);
        // Exactly one failure line while loading and running the scene's first frame.
        Assert.Single(Regex.Matches(loaded, "fail to build AR"));
        // A second Initialize on the same behaviour prints nothing.
        Assert.Empty(Printed(() => GameObject.Find("EasyAR").GetComponent<EasyARBehaviour>().Initialize()));
        string paused = Run("pause", "resume");
        // The pattern (.|\n) lets the match span the lines between the two log entries.
        Assert.Matches("Engine.Pause(.|\n)*Engine.Resume", paused);
        Assert.DoesNotContain("fail to build AR", paused);
        Assert.Contains("Engine.OnApplicationQuit", Printed(() => Host.Broadcast("OnApplicationQuit")));
    }
}

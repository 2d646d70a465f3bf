/*
 * Drives menu and popup components with taps, Escape presses and stepped time on a fresh scene per
 * test. It then checks object activity, transforms, animator "stage" values and the console log.
 * Each test sets component fields before its first Player.Frame and reads results after the input
 * or Run step it targets. Many Run durations are picked to land just before or just after a timed
 * transition.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ShowUIShowsOnlyItsPanel()
    {
        var menu = Hidden("menu");
        // shop is active itself under the hidden menu, so the later false assertion shows the
        // button turns off the menu's other children.
        var shop = Make("shop", 0, 0, false, menu.transform);
        var button = Make("button", 0, -3, true).AddComponent<ButtonShowUI>();
        button.mainGUI = menu;
        button.myGUI = Make("settings", 0, 0, false, menu.transform);
        // settings starts inactive, so the check below proves the tap switched it on.
        button.myGUI.SetActive(false);
        Player.Frame();

        // Only the button has a collider, placed at (0,-3) away from the menu children at the
        // origin, so the tap can hit nothing else.
        Tap(button.gameObject);
        Assert.True(menu.activeSelf && button.myGUI.activeSelf);
        Assert.False(shop.activeSelf);
    }

    [Fact]
    public void GUIactiveShowsOrHidesByMode()
    {
        var panel = Hidden("panel");
        var show = Make("show", -2, 0, true).AddComponent<GUIactive>();
        show.myGUI = panel;
        var hide = Make("hide", 2, 0, true).AddComponent<GUIactive>();
        hide.mode = GUIactive.MODE.HIDE;
        hide.myGUI = panel;
        Player.Frame();

        // Two taps on a SHOW-mode button still leave the panel visible, so showing is not a
        // toggle; show keeps the default mode.
        Tap(show.gameObject);
        Tap(show.gameObject);
        Assert.True(panel.activeSelf);
        Tap(hide.gameObject);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void SettingsButtonsFlyOutAndBackIn()
    {
        var toggle = Make("settings", 0, 0, true);
        toggle.AddComponent<SpriteRenderer>().sortingOrder = 5;
        var music = Make("music", 0, 1.5f, false, toggle.transform);
        var sr = music.AddComponent<SpriteRenderer>();
        // The component is added after music exists, so its first frame already sees that child.
        toggle.AddComponent<showSettingButton>();
        Player.Frame();
        Assert.True(music.transform.localScale == Vector3.zero);
        // The child renderer ends up one below the toggle's sortingOrder of 5.
        Assert.Equal(4, sr.sortingOrder);

        Tap(toggle);
        Player.Run(0.5f);
        // This second tap comes mid-animation and must not reverse it: 1.3 seconds after the first
        // tap the button sits fully out at scale one and its own local offset.
        Tap(toggle);
        Player.Run(0.8f);
        Assert.True(music.transform.localScale == Vector3.one && music.transform.localPosition == new Vector3(0, 1.5f, 0));
        Tap(toggle);
        // The third tap pulls the child back to zero scale at the toggle's origin within 1.2
        // seconds.
        Player.Run(1.2f);
        Assert.True(music.transform.localScale == Vector3.zero && music.transform.localPosition == Vector3.zero);
    }

    [Fact]
    public void ExitClickQuits()
    {
        var quit = Make("quit", 0, 0, true);
        quit.AddComponent<ExitClick>();
        Player.Frame();
        Tap(quit);
        // The log holds Console output because SceneTest redirects it there.
        Assert.Contains("Quit", log.ToString());
    }

    [Fact]
    public void ExitOnClickClosesTheDialog()
    {
        var dialog = Make("dialog");
        var close = Make("close", 0, 0, true, dialog.transform);
        close.AddComponent<ExitOnClick>().thing2Del = dialog;
        Player.Frame();
        Tap(close);
        // A destroyed UnityEngine.Object converts to false, so this holds only when both the
        // dialog and its button were destroyed.
        Assert.False(dialog || close);
    }

    [Fact]
    public void TermMakerKeepsOneLayoutAndOneQuitDialog()
    {
        var dialog = Make("QuitDialog");
        // Yes sits at x=-1 and No at x=1, so the world taps below pick a button by position.
        Make("Yes", -1, 0, true, dialog.transform).AddComponent<ExitClick>();
        Make("No", 1, 0, true, dialog.transform).AddComponent<ExitOnClick>().thing2Del = dialog;
        // Instances of the registered prefab appear as "QuitDialog(Clone)".
        Player.Prefab(dialog);
        var term = Make("term").AddComponent<TermMaker>();
        // PORTABLE keeps the portrait part: it is activated and the landscape part is destroyed.
        term.mySceneType = TermMaker.SCENETYPE.PORTABLE;
        term.QuitDialog = dialog;
        term.PortPart = Hidden("port");
        term.LandPart = Make("land");
        Player.Frame();
        Assert.True(term.PortPart.activeSelf);
        Assert.False(term.LandPart);

        Player.Key(KeyCode.Escape);
        Player.Frame();
        var open = Assert.Single(Player.Find("QuitDialog(Clone)"));
        // A second Escape while a dialog is open must not add another one.
        Player.Key(KeyCode.Escape);
        Player.Frame();
        Assert.Single(Player.Find("QuitDialog(Clone)"));
        // Tapping No closes the open clone, since its thing2Del points at the dialog root.
        Tap(new Vector3(1, 0, 0));
        Assert.False(open);
        Player.Key(KeyCode.Escape);
        Player.Frame();
        Assert.Single(Player.Find("QuitDialog(Clone)"));
        // Matching "Quit\n" keeps the "QuitDialog(Clone)" text from counting as a quit.
        Assert.DoesNotContain("Quit\n", log.ToString());
        Tap(new Vector3(-1, 0, 0));
        Assert.Contains("Quit\n", log.ToString());
    }

    [Fact]
    public void PrivacyLinkOpensTheTermLink()
    {
        var link = Make("privacy", 0, 0, true);
        link.AddComponent<OpenURLOnTerm>();
        Player.Frame();
        Tap(link);
        Assert.Contains("OpenURL " + TermMaker.TermLink, log.ToString());
    }

    [Fact]
    public void CharacterPopsUpSaysItsClipAndLeaves()
    {
        var bear = Make("bear").AddComponent<PopupCharShowup>();
        bear.showPos = Make("show", 0, -2).transform;
        bear.hidePos = Make("hide", 0, -6).transform;
        bear.audioClips = new[] { Clip("hello", 2) };
        bear.MouthAni = Make("mouth").AddComponent<Animator>();
        Player.Frame();
        // The first frame moves the bear from the origin to its hiding place.
        Assert.True(bear.transform.position == bear.hidePos.position);

        bear.Show();
        // 1.1 seconds after Show it has risen, its mouth stage is 1 and the 2-second clip has
        // started.
        Player.Run(1.1f);
        Assert.True(bear.transform.position == bear.showPos.position);
        Assert.Equal(1, bear.MouthAni.GetInteger("stage"));
        Assert.Contains("play hello", log.ToString());
        // At 4.4 seconds it is still up; by 5.6 seconds it is back down with the mouth stage reset
        // to 0.
        Player.Run(3.3f);
        Assert.True(bear.transform.position == bear.showPos.position);
        Player.Run(1.2f);
        Assert.True(bear.transform.position == bear.hidePos.position);
        Assert.Equal(0, bear.MouthAni.GetInteger("stage"));
    }

    [Fact]
    public void IntroCharactersSpeakInTurnThenLeave()
    {
        // Builds an intro whose clips may be null and runs one frame so it starts.
        PopupStartGame Intro(AudioClip say1, AudioClip say2)
        {
            var intro = Make("intro").AddComponent<PopupStartGame>();
            intro.char1 = Make("mom", 0, 0);
            intro.char2 = Make("dad", 0, -3);
            intro.mouth1 = Make("mouth1").AddComponent<Animator>();
            intro.mouth2 = Make("mouth2").AddComponent<Animator>();
            intro.say1 = say1;
            intro.say2 = say2;
            intro.nextThing = Hidden("next");
            Player.Frame();
            return intro;
        }
        var both = Intro(Clip("hi"), Clip("there"));
        Assert.True(both.char1.activeSelf && both.char2.activeSelf);
        Assert.Equal(1, both.mouth1.GetInteger("stage"));
        // After the 1-second first clip, mouth1 returns to 0 and the second character speaks.
        Player.Run(1);
        Assert.Equal(0, both.mouth1.GetInteger("stage"));
        Assert.Equal(1, both.mouth2.GetInteger("stage"));
        Assert.Contains("play there", log.ToString());
        Assert.False(both.nextThing.activeSelf);
        // nextThing appears 2.1 seconds in, after both clips.
        Player.Run(1.1f);
        Assert.True(both.nextThing.activeSelf);
        Player.Run(2.1f);
        // 2.1 seconds later mom has moved to x=5 and dad to x=-5, each keeping its y.
        Assert.True(both.char1.transform.position == new Vector3(5, 0, 0) && both.char2.transform.position == new Vector3(-5, -3, 0));

        Player.Clear();
        // With no second clip, dad stays hidden and nextThing still appears after 1.1 seconds.
        var one = Intro(Clip("hi"), null);
        Assert.True(one.char1.activeSelf);
        Assert.False(one.char2.activeSelf);
        Player.Run(1.1f);
        Assert.True(one.nextThing.activeSelf);
        Player.Run(2.1f);
        Assert.True(one.char1.transform.position == new Vector3(5, 0, 0));
        Player.Clear();
        var second = Intro(null, Clip("there"));
        Assert.False(second.char1.activeSelf);
        // With no first clip, mouth2 reaches stage 1 only after one further frame.
        Player.Frame();
        Assert.Equal(1, second.mouth2.GetInteger("stage"));
        Player.Run(1.1f);
        Assert.True(second.nextThing.activeSelf);
    }

    [Fact]
    public void LandscapeTermKeepsTheLandscapeLayout()
    {
        // mySceneType is left at its default, which keeps the landscape part.
        var term = Make("term").AddComponent<TermMaker>();
        term.PortPart = Make("port");
        term.LandPart = Hidden("land");
        Player.Frame();
        Assert.True(term.LandPart.activeSelf);
        Assert.False(term.PortPart);
    }

    [Fact]
    public void CharacterIgnoresShowUntilItIsBackAtItsHidingPlace()
    {
        var bear = Make("bear").AddComponent<PopupCharShowup>();
        bear.showPos = Make("show", 0, -2).transform;
        bear.hidePos = Make("hide", 0, -6).transform;
        bear.audioClips = new[] { Clip("hello", 2) };
        Player.Frame();
        bear.Show();
        Player.Run(0.5f);
        // This Show comes mid-rise and is ignored, so the split finds exactly one "play hello".
        bear.Show();
        Player.Run(6);
        Assert.True(bear.transform.position == bear.hidePos.position);
        Assert.Equal(2, log.ToString().Split("play hello").Length);
    }
}

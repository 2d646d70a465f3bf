/*
 * Scene tests for hint and input helpers: throbbing and colour hints, one-time hints, drop and
 * kill hints that point at their targets, a pointer effect, lines joined by ID and facing by
 * position. Most hints follow a collider's enabled flag, so the tests toggle collider2D.enabled
 * and step one frame to see the hint follow. Effect prefabs are found with Player.Find by their
 * "(Clone)" name, and their removal is checked with UnityEngine.Object's bool conversion, which is
 * false once destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HintTests : SceneTest
{
    [Fact]
    public void ColliderHintThrobsOnlyWhileClickableAtItsStart()
    {
        var star = Make("star", 1, 1, true);
        var sr = star.AddComponent<SpriteRenderer>();
        var hint = star.AddComponent<ColliderHint>();
        // Clickable at its start position, the star throbs: after 0.6 s its scale is no longer
        // one.
        Player.Run(0.6f);
        Assert.True(star.transform.localScale != Vector3.one);

        // Disabling the collider stops the throb and restores scale one and white colour within a
        // frame.
        star.collider2D.enabled = false;
        Player.Frame();
        Assert.True(star.transform.localScale == Vector3.one && sr.color == Color.white);
        star.collider2D.enabled = true;
        // Moved off its start point the star stays still even while clickable; after Reset it
        // throbs again at the new position.
        star.transform.position = new Vector3(2, 1, 0);
        Player.Run(0.6f);
        Assert.True(star.transform.localScale == Vector3.one);
        hint.Reset();
        Player.Run(0.6f);
        Assert.True(star.transform.localScale != Vector3.one);
    }

    [Fact]
    public void ColorHintIsBlackUntilClickableThenWhiteForGood()
    {
        var spot = Make("spot", 0, 0, true);
        spot.collider2D.enabled = false;
        var sr = spot.AddComponent<SpriteRenderer>();
        spot.AddComponent<ColorHint>();
        Player.Run(0.1f);
        // Black while the collider is off; once it has been on, it stays white after the collider
        // goes off again.
        Assert.True(sr.color == Color.black);

        spot.collider2D.enabled = true;
        Player.Frame();
        spot.collider2D.enabled = false;
        Player.Frame();
        Assert.True(sr.color == Color.white);
    }

    [Fact]
    public void OneTimeHintHidesByItsMode()
    {
        var onObject = Make("a", -2, 0, true).AddComponent<Hint1time>();
        onObject.MyHint = Make("hintA");
        var onScreen = Make("b").AddComponent<Hint1time>();
        // onObject keeps the default mode and hides its hint only when its own object is tapped;
        // onScreen hides on any tap; onOther hides its own object once checkThing is active.
        onScreen.myMode = Hint1time.DelMode.DelWhenTouchScreen;
        onScreen.MyHint = Make("hintB");
        var onOther = Make("c").AddComponent<Hint1time>();
        onOther.myMode = Hint1time.DelMode.DelWhenOtherActive;
        onOther.checkThing = Hidden("check");
        Player.Run(0.1f);
        Assert.True(onObject.MyHint.activeSelf && onScreen.MyHint.activeSelf && onOther.gameObject.activeSelf);

        // A tap on empty screen at (2,-2) clears only the screen-mode hint.
        Tap(new Vector3(2, -2, 0));
        Assert.False(onScreen.MyHint.activeSelf);
        Assert.True(onObject.MyHint.activeSelf);
        Tap(onObject.gameObject);
        Assert.False(onObject.MyHint.activeSelf);
        Assert.True(onOther.gameObject.activeSelf);
        onOther.checkThing.SetActive(true);
        Player.Frame();
        Assert.False(onOther.gameObject.activeSelf);
    }

    [Fact]
    public void DropHintShowsAtTheTargetWhileHeldUntilTheTargetIsReached()
    {
        var basket = Make("basket", 3, 0, true);
        var apple = Make("apple", -3, 0, true);
        apple.AddComponent<DragItemToTarget>().target = basket.collider2D;
        var show = apple.AddComponent<ShowHint>();
        // No manualTarget is set, so the arrow's place at the basket comes from the
        // DragItemToTarget target.
        show.getFromDrag = true;
        show.HintSample = Prefab("Arrow");
        Player.Frame();
        var hint = Player.Find("Arrow(Clone)")[0];
        Assert.False(hint.activeSelf);

        // Holding a press over the apple shows the arrow at the basket; letting go hides it again.
        Player.Press(Camera.main.WorldToScreenPoint(apple.transform.position));
        Player.Frame();
        Assert.True(hint.activeSelf && hint.transform.position == basket.transform.position);
        Player.Release();
        Player.Frame();
        Assert.False(hint.activeSelf);
        // Dropping the apple on the basket destroys the arrow and removes the ShowHint component.
        Drag(apple, basket.transform.position);
        Assert.False(hint);
        Assert.Null(apple.GetComponent<ShowHint>());
    }

    [Fact]
    public void HintShowsExactlyWhileTheColliderIsOn()
    {
        var button = Make("button", 1, 1, true);
        button.AddComponent<ShowHintIfHaveCol>().HintSample = Prefab("Glow");
        Player.Frame();
        var hint = Player.Find("Glow(Clone)")[0];
        // The Glow clone sits at the button's position and is active exactly while the collider is
        // enabled.
        Assert.True(hint.activeSelf && hint.transform.position == new Vector3(1, 1, 0));

        button.collider2D.enabled = false;
        Player.Frame();
        Assert.False(hint.activeSelf);
        button.collider2D.enabled = true;
        Player.Frame();
        Assert.True(hint.activeSelf);
    }

    [Fact]
    public void KillHintPointsAtTheNearestRemainingTarget()
    {
        var near = Make("near", 2, 0);
        var far = Make("far", 5, 0, true);
        var cloth = Make("cloth", 0, -2, true);
        cloth.AddComponent<Drag>();
        var kill = cloth.AddComponent<ShowKillHints>();
        kill.HintSample = Prefab("Arrow");
        // far is listed first but near is closer: from the drag end (0,-3), near at (2,0) is about
        // 3.6 units away and far at (5,0) about 5.8.
        kill.targets = new List<GameObject> { far, near };
        Player.Run(1.1f);
        var hint = Player.Find("Arrow(Clone)")[0];
        Assert.False(hint.activeSelf);

        Drag(cloth, new Vector3(0, -3, 0));
        Assert.True(hint.activeSelf && hint.transform.position == near.transform.position);
        // With near destroyed the arrow moves to far, the only target left; dropping the cloth
        // there destroys the arrow and the ShowKillHints component.
        Object.Destroy(near);
        Player.Frame();
        Assert.True(hint.activeSelf && hint.transform.position == far.transform.position);
        Drag(cloth, far.transform.position);
        Assert.False(hint);
        Assert.Null(cloth.GetComponent<ShowKillHints>());
    }

    [Fact]
    public void PointerEffectFollowsWhileHeld()
    {
        var touch = Make("touch").AddComponent<TouchGame>();
        touch.inputEffect = Make("sparkle");
        Player.Frame();
        Assert.False(touch.inputEffect.activeSelf);

        // Both points fit 80 pixels per world unit: going from (320,480) to (400,400) moves the
        // expected point from (1,1) to (2,0), and z stays -10.
        Player.Press(new Vector3(320, 480, 0));
        Player.Frame();
        Assert.True(TouchGame.curPosition == new Vector3(1, 1, -10));
        Assert.True(touch.inputEffect.activeSelf && touch.inputEffect.transform.position == new Vector3(1, 1, -10));
        Player.Press(new Vector3(400, 400, 0));
        Player.Frame();
        Assert.True(touch.inputEffect.transform.position == new Vector3(2, 0, -10));
        // Releasing hides the effect again.
        Player.Release();
        Player.Frame();
        Assert.False(touch.inputEffect.activeSelf);
    }

    [Fact]
    public void LineConnectsEndsWithTheSameId()
    {
        Make("touch").AddComponent<TouchGame>().inputEffect = Make("sparkle");
        var done = Hidden("done");
        // Every end activates the same done object; a and b share ID 1 while lone has ID 2.
        LineConnect End(string name, int id, float x)
        {
            var end = Make(name, x, 0, true).AddComponent<LineConnect>();
            end.ID = id;
            end.thing2Active = done;
            return end;
        }
        var a = End("a", 1, -3);
        var b = End("b", 1, 3);
        var lone = End("lone", 2, 0);
        Player.Frame();

        // Dragging a onto b, which has the same ID, shows done and destroys both ends; lone is
        // destroyed after a tap even with no partner.
        Drag(a.gameObject, b.transform.position);
        Assert.True(done.activeSelf);
        Assert.False(a || b);
        Tap(lone.gameObject);
        Assert.False(lone);
    }

    [Fact]
    public void FacesTheOtherWayRightOfRootPos()
    {
        var fish = Make("fish", 1, 0).AddComponent<RotByPos>();
        Player.Frame();
        // At x = 1 the fish is turned to y = 180; at x = 0 it is back at 0.
        Assert.Equal(180, fish.transform.localRotation.eulerAngles.y);
        fish.transform.position = Vector3.zero;
        Player.Frame();
        Assert.Equal(0, fish.transform.localRotation.eulerAngles.y);
    }

    [Fact]
    public void SecondPressShowsTheDropHintOnlyAfterASecondHeld()
    {
        var basket = Make("basket", 3, 0, true);
        var apple = Make("apple", -3, 0, true);
        var show = apple.AddComponent<ShowHint>();
        // manualTarget gives the hint its target without any drag component on the apple.
        show.manualTarget = basket.collider2D;
        show.secondHintHideRule = true;
        show.HintSample = Prefab("Arrow");
        Player.Frame();
        var hint = Player.Find("Arrow(Clone)")[0];
        // The first tap and then a 0.5 s hold both leave the arrow hidden.
        Tap(apple);
        var at = Camera.main.WorldToScreenPoint(apple.transform.position);
        Player.Press(at);
        Player.Run(0.5f);
        Player.Release();
        Player.Run(1);
        Assert.False(hint.activeSelf);

        // On the next press the arrow is still hidden at 0.5 s and shows once the hold has passed
        // a second, at 1.1 s.
        Player.Press(at);
        Player.Run(0.5f);
        Assert.False(hint.activeSelf);
        Player.Run(0.6f);
        Assert.True(hint.activeSelf);
    }
}

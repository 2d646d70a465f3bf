/*
 * Scene tests for the dress-up scripts: buttons that swap sprites on doll renderers either at once
 * or after a flight, a paint pen that steps through sprites, saving a texture to a PNG file, and a
 * promo slide that opens a link. Flights use the iTween stub, whose MoveTo with a "path" runs from
 * the object's current position through each node at an even speed, so asserts can check positions
 * mid-flight. The save test writes into /mnt/sdcard and deletes the one file it added; the promo
 * test reads the log for the OpenURL line.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DressUpTests : SceneTest
{
    /// <summary>
    /// Every renderer is made at (5,5), away from the buttons being tapped, and may start disabled.
    /// </summary>
    static SpriteRenderer Renderer(string name, bool enabled = true)
    {
        var sr = Make(name, 5, 5).AddComponent<SpriteRenderer>();
        sr.enabled = enabled;
        return sr;
    }

    [Fact]
    public void DressFliesAlongItsPathThenDressesTheTargets()
    {
        var path = Make("path").AddComponent<iTweenPath>();
        path.pathName = "toDoll";
        // The flier starts at (0,-3,0), so its route is two legs of 3 units, right to (3,-3) then
        // up to (3,0): 6 units in all.
        path.nodes.AddRange(new[] { new Vector3(3, -3, 0), new Vector3(3, 0, 0) });
        Make("say").AddComponent<SoundSay>().clips = new[] { Clip("wow") };
        var button = Make("button", -2, -4, true).AddComponent<ButtonDressUpAnimation1>();
        button.object2Move = Hidden("flier");
        button.object2Move.transform.position = new Vector3(0, -3, 0);
        button.pathName = "toDoll";
        button.dressTarget = Renderer("doll");
        button.dressTarget2 = Renderer("doll2");
        button.myDressesWhite = NewSprite("white");
        button.myDressesWhite2 = NewSprite("white2");
        button.thing2Show = new[] { Renderer("bow", false) };
        button.thing2Hide = new[] { Renderer("old") };
        Player.Frame();

        Tap(button.gameObject);
        // x > 2.5 with y still -3 means more than 2.5/6 of the route is done after 0.45 s and the
        // flier is still on the first leg; a 1 s flight, for one, would be at x = 2.7.
        Player.Run(0.45f);
        var flier = button.object2Move.transform.position;
        Assert.True(button.object2Move.activeSelf && flier.x > 2.5f && flier.y == -3);
        // By 1.05 s the flight is over: the flier is hidden, thing2Show and thing2Hide have
        // swapped and both dolls carry the white sprites.
        Player.Run(0.6f);
        Assert.False(button.object2Move.activeSelf);
        Assert.True(button.thing2Show[0].enabled);
        Assert.False(button.thing2Hide[0].enabled);
        Assert.Same(button.myDressesWhite, button.dressTarget.sprite);
        Assert.Same(button.myDressesWhite2, button.dressTarget2.sprite);
    }

    /// <summary>A canvas button from world x 0.5 to 3.5 that dresses a doll at (-1, 2).</summary>
    static ButtonDressUpWithColliderOnCanvas CanvasButton()
    {
        var button = Make("canvasButton", 2, -3, true).AddComponent<ButtonDressUpWithColliderOnCanvas>();
        button.transform.localScale = new Vector3(3, 1, 1);
        button.dressTarget = Make("doll3", -1, 2).AddComponent<SpriteRenderer>();
        button.dress = NewSprite("dress");
        button.effecttemp = Prefab("Sparkle");
        button.thing2Show = new SpriteRenderer[0];
        button.thing2Hide = new SpriteRenderer[0];
        return button;
    }

    [Fact]
    public void CanvasButtonFliesACopyOfTheDressOnATapOnly()
    {
        Make("say").AddComponent<SoundSay>().clips = new[] { Clip("wow") };
        var button = CanvasButton();
        Player.Frame();

        // A drag ending at (2.8,-3) and a tap at (1,-3) both leave no sparkle; only the tap on the
        // button below counts.
        Drag(button.gameObject, new Vector3(2.8f, -3, 0));
        Tap(new Vector3(1, -3, 0));
        Assert.Empty(Player.Find("Sparkle(Clone)"));

        // The tap spawns an object named temp that shows the dress, with the sparkle as its child
        // so it travels along.
        Tap(button.gameObject);
        var temp = Player.Find("temp")[0].GetComponent<SpriteRenderer>();
        var effect = Assert.Single(Player.Find("Sparkle(Clone)"));
        Assert.True(temp.enabled);
        Assert.Same(button.dress, temp.sprite);
        Assert.Same(temp.transform, effect.transform.parent);
        // After 1.1 s the copy has landed: the doll wears the dress, temp is hidden and the
        // sparkle is left unparented at the doll's position.
        Player.Run(1.1f);
        Assert.Same(button.dress, button.dressTarget.sprite);
        Assert.False(temp.enabled);
        Assert.Null(effect.transform.parent);
        Assert.True(effect.transform.position == new Vector3(-1, 2, 0));
    }

    [Fact]
    public void PaintPenChangesTheTargetToTheNextSpriteRoundTheList()
    {
        var button = Make("paint", 0, -3, true).AddComponent<ButtonPaintDressUP>();
        button.dressupTarget = Make("doll", 0, 2).AddComponent<SpriteRenderer>();
        button.sprites = new[] { NewSprite("red"), NewSprite("blue") };
        button.paintPen = Make("pen", -4, 2);
        // The pen's tip sits under holder, two levels below the pen, and starts inactive.
        var tip = Make("tip", 0, 0, false, Make("holder", 0, 0, false, button.paintPen.transform).transform);
        Player.Frame();
        Assert.False(tip.activeSelf);

        Tap(button.gameObject);
        // At 0.6 s the tip is out but the doll's sprite is still unset; by 1.8 s the doll has the
        // first sprite, the tip is gone and the pen has ended at (6,2), 10 units right of where it
        // started.
        Player.Run(0.6f);
        Assert.True(tip.activeSelf);
        Assert.Null(button.dressupTarget.sprite);
        Player.Run(1.2f);
        Assert.Same(button.sprites[0], button.dressupTarget.sprite);
        Assert.False(tip.activeSelf);
        Assert.True(button.paintPen.transform.position == new Vector3(6, 2, 0));

        // Each later tap moves to the next sprite and wraps round: red, blue, then red again.
        Tap(button.gameObject);
        Player.Run(1.8f);
        Assert.Same(button.sprites[1], button.dressupTarget.sprite);
        Tap(button.gameObject);
        Player.Run(1.8f);
        Assert.Same(button.sprites[0], button.dressupTarget.sprite);
    }

    [Fact]
    public void SaveWritesThePictureAndShowsSavedUntilOk()
    {
        Directory.CreateDirectory("/mnt/sdcard");
        // Only the file this tap adds is checked, found by comparing with the listing taken here.
        var before = Directory.GetFiles("/mnt/sdcard");
        var save = Make("save", 0, -4, true).AddComponent<SaveImageFile>();
        save.tex = new Texture2D(3, 2);
        save.nextThing = Hidden("next");
        save.hideThing = Make("hide");
        save.showThing = Hidden("show");
        Player.Frame();

        Tap(save.gameObject);
        var file = Assert.Single(Directory.GetFiles("/mnt/sdcard").Except(before));
        var png = File.ReadAllBytes(file);
        File.Delete(file);
        Assert.Matches(@"/HotelRoomCleaning_\d{14}\.png$", file);
        // The first four bytes of the PNG signature, then the IHDR width and height read as
        // big-endian ints at offsets 16 and 20, must match the 3 by 2 texture.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(3, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(2, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        Assert.True(save.nextThing.activeSelf && save.showThing.activeSelf);
        Assert.False(save.hideThing.activeSelf);
        Assert.Contains("SAVED", Player.GuiText);

        // A press and release at this screen point must clear the SAVED text over the following
        // frames.
        Player.Press(new Vector3(240, 800 - 315, 0));
        Player.Frame();
        Player.Release();
        Player.Frame();
        Assert.DoesNotContain("SAVED", Player.GuiText);
    }

    [Fact]
    public void PromoShowsOneOfFivePicturesAndOpensItsLink()
    {
        var promo = Make("promo", 0, 0, true);
        var sr = promo.AddComponent<SpriteRenderer>();
        var slides = promo.AddComponent<ImageSlides>();
        slides.pics = Enumerable.Range(0, 5).Select(i => NewSprite("pic" + i)).ToArray();
        slides.url = Enumerable.Range(0, 5).Select(i => "http://promo.example/" + i).ToArray();
        Player.Frame();
        int shown = Array.IndexOf(slides.pics, sr.sprite);
        // The first slide shown is one of the five, picked by the component.
        Assert.InRange(shown, 0, 4);

        // Escape switches to a different one of the five, and a tap then opens the URL at that
        // same index.
        Player.Key(KeyCode.Escape);
        Player.Frame();
        int next = Array.IndexOf(slides.pics, sr.sprite);
        Assert.InRange(next, 0, 4);
        Assert.NotEqual(shown, next);
        Tap(promo);
        Assert.Contains("OpenURL http://promo.example/" + next, log.ToString());
    }

    [Fact]
    public void DressUpWithoutAFlightChangesAtOnce()
    {
        var button = Make("button", -2, -4, true).AddComponent<ButtonDressUpAnimation1>();
        button.dressTarget = Renderer("doll");
        button.dressTarget2 = Renderer("doll2");
        button.myDressesWhite = NewSprite("white");
        button.thing2Show = new SpriteRenderer[0];
        button.thing2Hide = new SpriteRenderer[0];
        var canvas = CanvasButton();
        // With useFly off, and for a button with no object2Move, the sprite changes on the tap
        // itself with no Run; the canvas button's sparkle is placed straight at the doll.
        canvas.useFly = false;
        Player.Frame();

        Tap(button.gameObject);
        Tap(canvas.gameObject);
        Assert.Same(button.myDressesWhite, button.dressTarget.sprite);
        Assert.Same(canvas.dress, canvas.dressTarget.sprite);
        Assert.True(Player.Find("Sparkle(Clone)")[0].transform.position == new Vector3(-1, 2, 0));
    }
}

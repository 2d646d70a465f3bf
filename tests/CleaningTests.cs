/*
 * Scene tests for the cleaning mini-games: each fact builds objects with the SceneTest helpers,
 * wires the component's public fields by hand, then drives frames, taps and drags through Player
 * and asserts on active flags, collider states, sprites and transforms. Time moves only through
 * Player.Run and Player.Frame, so each assert sits after just enough simulated seconds for a tween
 * or delay to finish. Destroyed objects are checked with UnityEngine.Object's bool conversion,
 * which is false once the object is gone, and spawned effects are counted by the "(Clone)" suffix
 * that Instantiate adds to their names.
 */
using UnityEngine;
using Xunit;

public class CleaningTests : SceneTest
{
    [Fact]
    public void DishesAreWashedOneAfterAnother()
    {
        // plate and cup are the two dishes under parentBAT; the last step shows the manager's win
        // waits for both to leave it.
        var parentBAT = Make("dishes").transform;
        var plate = Make("plate", 0, 0, true, parentBAT);
        plate.tag = "t";
        // dust and water are children of the plate; destroying both below is what moves the plate
        // on to the store step.
        var dust = Make("Dust", 0, 0, false, plate.transform);
        var water = Make("water", 0, 0, false, plate.transform);
        var cup = Make("cup", 0, 0, false, parentBAT);
        // The cup starts hidden and must be shown once the plate has been stored.
        cup.SetActive(false);
        var soap = Make("soap", -3, 3);
        var bin = Make("bin", 3, 0, true);
        bin.AddComponent<TrashDrag>();
        plate.AddComponent<Drag>();
        var tool = plate.AddComponent<BATController>();
        tool.Dust = dust;
        tool.water = water;
        tool.XP = soap;
        tool.DustCl = Make("sponge", -3, -3, true).collider2D;
        tool.waterCL = Make("towel", -3, -5, true).collider2D;
        tool.hintRua = Make("hintRua");
        tool.hintLau = Make("hintLau");
        tool.hintWater = Make("hintWater");
        tool.hintStore = Make("hintStore");
        // targetStore is the bin's collider, which the first asserts expect the controller to
        // switch off until the plate is clean.
        tool.targetStore = bin.collider2D;
        var next = Hidden("next");
        var manager = Make("manager").AddComponent<BATManager>();
        manager.parentBAT = parentBAT;
        manager.winEffect = Prefab("Win");
        manager.nextThing = next;

        // After 0.1 s the three washing hints are up, the store hint is not, and the bin cannot
        // take anything yet.
        Player.Run(0.1f);
        Assert.True(tool.hintRua.activeSelf && tool.hintLau.activeSelf && tool.hintWater.activeSelf);
        Assert.False(tool.hintStore.activeSelf || bin.collider2D.enabled);
        Drag(plate, new Vector3(-1, -1, 0));
        Assert.True(plate.transform.position == new Vector3(-1, -1, 0));

        // Removing the object assigned to XP sends the plate back: after 1.2 s it is at its start
        // (0,0,0) with its Drag, collider and water hint all off.
        Object.Destroy(soap);
        Player.Run(1.2f);
        Assert.True(plate.transform.position == Vector3.zero);
        Assert.False(plate.GetComponent<Drag>().enabled || plate.collider2D.enabled || tool.hintWater.activeSelf);

        // With both dust and water gone, one frame is enough to switch from cleaning to storing:
        // tool colliders and their hints off, store hint and bin collider on.
        Object.Destroy(dust);
        Object.Destroy(water);
        Player.Frame();
        Assert.False(tool.DustCl.enabled || tool.waterCL.enabled || tool.hintRua.activeSelf || tool.hintLau.activeSelf);
        Assert.True(tool.hintStore.activeSelf && bin.collider2D.enabled);

        // Let go in the frame that it reaches the bin.
        Player.Press(Camera.main.WorldToScreenPoint(plate.transform.position));
        Player.Frame();
        Player.Press(Camera.main.WorldToScreenPoint(bin.transform.position));
        Player.Release();
        Player.Frame();
        // The plate is now a child of the bin and so out of parentBAT; the cup appears, but no win
        // effect yet while the cup is still under parentBAT.
        Assert.Same(bin.transform, plate.transform.parent);
        Assert.False(tool.hintStore.activeSelf);
        Assert.True(cup.activeSelf);
        Assert.Empty(Player.Find("Win(Clone)"));

        // Unparenting the cup by hand empties parentBAT, which within a frame gives exactly one
        // Win clone and shows nextThing.
        cup.transform.parent = null;
        Player.Frame();
        Assert.Single(Player.Find("Win(Clone)"));
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void TrashBinTakesOneItem()
    {
        var bin = Make("bin", 0, 0, true);
        bin.AddComponent<TrashDrag>();
        var paper = Make("paper", 3, 0, true);
        paper.tag = "t";
        // The stub's linear MoveTo takes the paper from x = 3 to x = -3 in 2 s, so it crosses the
        // bin at x = 0 after about 1 s.
        iTween.MoveTo(paper, new Vector3(-3, 0, 0), 2);
        Player.Run(2.5f);
        // The bin took it: parented, retagged from "t" to "w", and held at (0,0,1) rather than the
        // tween's end (-3,0,0), so the move stopped when it was taken.
        Assert.Same(bin.transform, paper.transform.parent);
        Assert.Equal("w", paper.tag);
        Assert.True(paper.transform.position == new Vector3(0, 0, 1));

        // A second "t"-tagged item overlapping the bin stays free and keeps its tag, so the bin
        // takes only one.
        var can = Make("can", 0, 0.5f, true);
        can.tag = "t";
        Player.Frame();
        Assert.Null(can.transform.parent);
        Assert.Equal("t", can.tag);
    }

    [Fact]
    public void SpongeHidesWhenItsTargetIsUsedUpAndComesBack()
    {
        var sponge = Make("sponge", 0, 0, true);
        var sr = sponge.AddComponent<SpriteRenderer>();
        var drag = sponge.AddComponent<DragToMultiTarget>();
        drag.TargetTag = "dirt";
        // backTime is the delay before the sponge comes back; Run(2) below waits exactly that
        // long.
        drag.backTime = 2;
        var dirt = Make("dirt", 0.5f, 0, true);
        dirt.tag = "dirt";
        Player.Run(0.1f);
        Assert.True(sr.enabled);

        // Destroying the only object with TargetTag hides the sponge's sprite and turns off its
        // collider in the next frame.
        Object.Destroy(dirt);
        Player.Frame();
        Assert.False(sr.enabled || sponge.collider2D.enabled);
        Player.Run(2);
        Assert.True(sr.enabled && sponge.collider2D.enabled);
    }

    [Fact]
    public void CleanedSpotShowsTheWinEffectOnce()
    {
        var spot = Make("spot", 1, 2, true);
        spot.AddComponent<ShowClearnWhenDone>().winEffect = Prefab("Win");
        Player.Frame();
        Assert.Empty(Player.Find("Win(Clone)"));

        // Turning off the spot's collider counts as cleaned: one Win clone at the spot's position
        // (1,2,0).
        spot.collider2D.enabled = false;
        Player.Frame();
        Assert.True(Assert.Single(Player.Find("Win(Clone)")).transform.position == new Vector3(1, 2, 0));
        // Switching the collider on and off again must not spawn a second effect.
        spot.collider2D.enabled = true;
        Player.Frame();
        spot.collider2D.enabled = false;
        Player.Frame();
        Assert.Single(Player.Find("Win(Clone)"));
    }

    [Fact]
    public void TapTurnsUntilTheWaterStops()
    {
        var tap = Make("tap", 0, 0, true);
        var turn = tap.AddComponent<TouchAndMove>();
        turn.thing2Control2 = Make("handle", 3, 0);
        turn.thing2Control = Make("water", 0, -2).AddComponent<ParticleSystem>();
        // startLifetime 1 makes the first tap's drop to 0.8 easy to read.
        turn.thing2Control.startLifetime = 1;
        turn.winEffect = Prefab("Win");
        turn.delThingOnDone = true;
        var next = Hidden("next");
        tap.AddComponent<ActiveOther>().thing2Active = next;
        Player.Frame();

        Tap(tap);
        Player.Run(1.1f);
        // One tap turns both the tap and the handle by -36 degrees about z; eulerAngles keeps
        // angles in 0..360, so -36 reads as 324.
        Assert.Equal(324, tap.transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(324, turn.thing2Control2.transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(0.8f, turn.thing2Control.startLifetime, 3);
        // Four taps in all are not enough: the water still exists, the tap stays clickable and no
        // win effect has spawned.
        for (int i = 0; i < 3; i++)
        {
            Tap(tap);
            Player.Run(1.1f);
        }
        Assert.True(turn.thing2Control && tap.collider2D.enabled);
        Assert.Empty(Player.Find("Win(Clone)"));

        // The fifth tap finishes: with delThingOnDone the particle system is destroyed, the win
        // effect spawns once, next is shown and the tap object itself is destroyed.
        Tap(tap);
        Player.Run(1.1f);
        Assert.False(turn.thing2Control);
        Assert.Single(Player.Find("Win(Clone)"));
        Assert.True(next.activeSelf);
        Assert.False(tap);

        // A tap with no particle system assigned still turns and keeps its collider on after a
        // turn step.
        var tapNoWater = Make("tap2", 0, 0, true).AddComponent<TouchAndMove>();
        tapNoWater.thing2Control2 = Make("handle2");
        Player.Frame();
        Tap(tapNoWater.gameObject);
        Player.Run(1.1f);
        Assert.True(tapNoWater.collider2D.enabled);
    }

    [Fact]
    public void SwimTiltsAndTheWaterFlows()
    {
        var swim = Make("swim", 0, 0, true).AddComponent<SwimVN>();
        swim.waterObject = Make("water", 0, 3);
        swim.endPos = Make("end", 0, -2).transform;
        swim.nextThing = Hidden("next");
        Player.Frame();

        // Tapping disables the collider at once, before any time passes.
        Tap(swim.gameObject);
        Assert.False(swim.collider2D.enabled);
        // At 2.8 s the tilt has reached 10 degrees but nextThing is still hidden; by 3.1 s it is
        // shown and the water has started down from y = 3 toward endPos at y = -2, reached by 5.3
        // s.
        Player.Run(2.8f);
        Assert.Equal(10, swim.transform.localRotation.eulerAngles.z, 1);
        Assert.False(swim.nextThing.activeSelf);
        Player.Run(0.3f);
        Assert.True(swim.nextThing.activeSelf);
        Assert.True(swim.waterObject.transform.position.y > -2);
        Player.Run(2.2f);
        Assert.True(swim.waterObject.transform.position == new Vector3(0, -2, 0));
    }

    [Fact]
    public void FaucetLetsTheWaterOut()
    {
        var faucet = Make("faucet", 0, 0, true).AddComponent<VoiNuoc>();
        faucet.nuoc = Make("nuoc");
        faucet.nextThing = Hidden("next");
        Player.Frame();
        Assert.False(faucet.nuoc.activeSelf);

        // One tap shows nuoc and nextThing at once and disables the faucet; within 1.1 s it turns
        // to 10 degrees.
        Tap(faucet.gameObject);
        Assert.True(faucet.nuoc.activeSelf && faucet.nextThing.activeSelf);
        Assert.False(faucet.collider2D.enabled);
        Player.Run(1.1f);
        Assert.Equal(10, faucet.transform.localRotation.eulerAngles.z, 1);
    }

    /// <summary>A closed door with its clothes inside but not shown; item 1's sprite is hidden.</summary>
    static MGDoor Door(bool itemColor2Shown)
    {
        var door = Make("door", 0, 0, true);
        var sr = door.AddComponent<SpriteRenderer>();
        var mg = door.AddComponent<MGDoor>();
        sr.sprite = mg.closeS = NewSprite("closed");
        mg.openS = NewSprite("open");
        var clothes = Make("clothes", 0, 0, true, door.transform);
        clothes.collider2D.enabled = false;
        clothes.SetActive(false);
        mg.itemColor1 = Make("red", 5, 5);
        mg.itemColor1.AddComponent<SpriteRenderer>().enabled = false;
        mg.itemColor2 = Make("blue", 5, 7);
        mg.itemColor2.AddComponent<SpriteRenderer>().enabled = itemColor2Shown;
        // The fields are set by name through reflection, so each must be a public field of MGDoor
        // with exactly this name; GetField returns null otherwise and SetValue then throws.
        foreach (var name in new[] { "dropAll1", "dropAll2", "MGButton", "onDoor1", "onDoor2", "store1", "store2" })
            typeof(MGDoor).GetField(name).SetValue(mg, Make(name, -5, 0, true));
        // All but dropAll1 and onDoor1 start with their colliders off, so the tests can see which
        // ones the door turns on.
        foreach (var off in new[] { mg.dropAll1, mg.dropAll2, mg.MGButton, mg.onDoor2, mg.store1, mg.store2 })
            off.collider2D.enabled = false;
        mg.targetDoor = Hidden("targetDoor");
        mg.myHint = Make("hint");
        Player.Frame();
        return mg;
    }

    [Fact]
    public void WashingMachineDoorOpensAndCloses()
    {
        var mg = Door(true);
        var door = mg.gameObject;
        var sr = door.GetComponent<SpriteRenderer>();
        var clothes = door.transform.GetChild(0).gameObject;
        Assert.True(mg.myHint.activeSelf);

        // Opening with item 2's sprite shown arms dropAll1, not dropAll2, and shows targetDoor;
        // the door's own collider and hint go off.
        Tap(door);
        Assert.Same(mg.openS, sr.sprite);
        Assert.True(mg.dropAll1.collider2D.enabled && mg.targetDoor.activeSelf);
        Assert.False(mg.dropAll2.collider2D.enabled || door.collider2D.enabled || mg.myHint.activeSelf);

        // With the clothes active the next tap closes the door and enables MGButton's collider;
        // the door collider is switched back on by hand because each tap leaves it off.
        clothes.SetActive(true);
        door.collider2D.enabled = true;
        Tap(door);
        Assert.Same(mg.closeS, sr.sprite);
        Assert.True(mg.MGButton.collider2D.enabled);

        // A third tap reopens it: the clothes and store1 become clickable while store2 stays off.
        door.collider2D.enabled = true;
        Tap(door);
        Assert.Same(mg.openS, sr.sprite);
        Assert.True(clothes.collider2D.enabled && mg.store1.collider2D.enabled);
        Assert.False(mg.store2.collider2D.enabled);
    }

    [Fact]
    public void WashingMachineShakesTheClothesForFiveSeconds()
    {
        var door = Make("door", 0, 0, true);
        door.collider2D.enabled = false;
        var load = Make("load", 0, 0, false, door.transform);
        var shirt = Make("shirt", 0, 0, false, load.transform);
        var start = Make("start", 3, 0, true);
        var sound = start.AddComponent<AudioSource>();
        var mg = start.AddComponent<MGStart>();
        mg.doorTrans = door.transform;
        mg.myHint = Make("hint");
        mg.showStatus = Make("status").AddComponent<SpriteRenderer>();
        mg.onS = NewSprite("on");
        mg.offs = NewSprite("off");
        Player.Frame();
        Assert.Same(mg.offs, mg.showStatus.sprite);

        Tap(start);
        Assert.Same(mg.onS, mg.showStatus.sprite);
        Assert.True(sound.isPlaying);
        Assert.False(start.collider2D.enabled || mg.myHint.activeSelf);
        // After 1 s the shirt, two levels under the door, has been moved off the origin by the
        // shake.
        Player.Run(1);
        Assert.True(shirt.transform.position != Vector3.zero);
        // At 5.1 s the five-second run is over: status back to off, sound stopped, door clickable
        // again and the shirt exactly at the origin.
        Player.Run(4.1f);
        Assert.Same(mg.offs, mg.showStatus.sprite);
        Assert.False(sound.isPlaying);
        Assert.True(door.collider2D.enabled);
        Assert.True(shirt.transform.position == Vector3.zero);
    }

    [Fact]
    public void EmptyWashingMachineArmsTheOtherDropOrDoesNotStart()
    {
        // With item 2's sprite hidden the door arms dropAll2 instead of dropAll1.
        var mg = Door(false);
        Tap(mg.gameObject);
        Assert.True(mg.dropAll2.collider2D.enabled);
        Assert.False(mg.dropAll1.collider2D.enabled);

        var start = Make("start", 3, 0, true);
        var sound = start.AddComponent<AudioSource>();
        var mgStart = start.AddComponent<MGStart>();
        mgStart.doorTrans = mg.transform;
        mgStart.myHint = Make("startHint");
        mgStart.showStatus = Make("status").AddComponent<SpriteRenderer>();
        mgStart.offs = NewSprite("off");
        Player.Frame();
        // The door's clothes child is still inactive, so the machine must not start: the status
        // stays off and no sound plays, yet the start button's collider is turned off.
        Tap(start);
        Assert.Same(mgStart.offs, mgStart.showStatus.sprite);
        Assert.False(sound.isPlaying || start.collider2D.enabled);
    }

    [Fact]
    public void ItemsWithAnotherTagAreNotTaken()
    {
        var bin = Make("bin", 0, 0, true);
        bin.AddComponent<TrashDrag>();
        // shoe overlaps the bin and cup overlaps the sponge, but neither carries the tag its
        // component looks for.
        var shoe = Make("shoe", 0, 0.5f, true);
        var sponge = Make("sponge", 5, 0, true);
        var sr = sponge.AddComponent<SpriteRenderer>();
        sponge.AddComponent<DragToMultiTarget>().TargetTag = "dirt";
        var cup = Make("cup", 5, 0.5f, true);
        Player.Run(0.1f);
        // Destroying an untagged overlapping object must not hide the sponge the way destroying
        // its dirt target does.
        Object.Destroy(cup);
        Player.Frame();
        Assert.Null(shoe.transform.parent);
        Assert.True(sr.enabled && sponge.collider2D.enabled);
    }
}

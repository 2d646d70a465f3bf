using UnityEngine;
using Xunit;

public class CleaningTests : SceneTest
{
    [Fact]
    public void BATManagerShowsTheItemsInTurnThenWins()
    {
        var parentBAT = Make("dishes").transform;
        var first = Make("plate", parent: parentBAT);
        var second = Make("cup", parent: parentBAT);
        second.SetActive(false);
        var win = Make("Win");
        Player.Prefab(win);
        var next = Make("next");
        next.SetActive(false);
        var manager = Make("manager").AddComponent<BATManager>();
        manager.parentBAT = parentBAT;
        manager.winEffect = win;
        manager.nextThing = next;

        Player.Frame();
        first.transform.parent = null;
        Player.Frame();
        Assert.True(second.activeSelf);
        Assert.False(next.activeSelf);

        second.transform.parent = null;
        Player.Frame();
        Assert.Single(Player.Find("Win(Clone)"));
        Assert.True(next.activeSelf);
    }
}

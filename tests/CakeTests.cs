/*
 * Drives the cake-making scene (level 1, scene 3) and the cake tower that follows it (scene 4).
 * The first two tests choose layers and decorations tab by tab and check sprites, saved
 * preferences and when Next appears. ToTower makes the same choices with option 1 everywhere to
 * reach the tower. DropAt then times a tap against the swinging cake, and the tower tests check
 * coins, stacking order, camera height and the win or fail panel.
 */
using UnityEngine;
using Xunit;

public class CakeTests
{
    [Fact]
    public void CakeMaking_TabsItemsAndDecor_ChooseTheCake_ThenNextLoadsTheTower()
    {
        Game.ToLevel(1);
        Assert.Equal(3, Game.Scene);
        Game.Do("click BaseTab");
        // Right after the tab click the item grid is still off to the right; after 0.6 s it has
        // slid in to x 430.
        Assert.True(Game.Obj("Grid").transform.localPosition.x > 500);
        Game.Do("wait 0.6");
        Assert.Equal(430f, Game.Obj("Grid").transform.localPosition.x, 0);
        Game.Do("click Base2", "click MiddleTab");
        Assert.False(Game.Obj("Bases").activeSelf);
        Assert.Equal("Base2", Game.Sprite("cakeBottom").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("ManagerBaseLayerNumber"));
        Game.Do("click Middle3", "click TopTab", "click Top1");
        Assert.Equal("Middle3", Game.Sprite("CakeMid").sprite.name);
        Assert.Equal(1, GameManager.Instance.ManagerTopLayer);
        Assert.True(Game.Obj("NextItems").activeSelf);
        Game.Do("click NextItems", "click CandiesTab", "click Candy2", "click PropsTab", "click Prop3", "click CandlesTab");
        // Next stays hidden after candies and props and shows only once a candle is chosen, as the
        // next asserts confirm.
        Assert.False(Game.Obj("Next").activeSelf);
        Game.Do("click Candle1");
        Assert.Equal("Candy2", Game.Sprite("ForCandies9").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("ManagerCandiesNumber"));
        Assert.Equal("Prop3", Game.Sprite("ForProps").sprite.name);
        Assert.Equal(1f, Game.Sprite("ForCandles4").color.a);
        Assert.True(Game.Obj("Next").activeSelf);
        Assert.True(Game.Obj("Pr1").GetComponent<ParticleSystem>().isPlaying);
        Game.Do("click Next");
        Assert.Equal(4, Game.Scene);
    }

    [Fact]
    public void CakeMaking_ItemBeforeAnyTab_ChangesNothing()
    {
        Game.ToLevel(1);
        Game.Do("click Base1");
        Assert.False(Game.Obj("cakeBottom").activeSelf);
        Assert.Equal(0, GameManager.Instance.ManagerBaseLayer);
        // The middle-layer tab appears only after a base has been picked through its tab.
        Assert.False(Game.Obj("MiddleTab").activeSelf);
    }

    static CakeTowerMiniGame Tower() { return Game.Obj("bg").GetComponent<CakeTowerMiniGame>(); }

    /// <summary>Opens the tower (scene 4) from the cake scene, and waits for the popup to go.</summary>
    static void ToTower()
    {
        Game.ToLevel(1);
        Game.Do("click BaseTab", "click Base1", "click MiddleTab", "click Middle1", "click TopTab", "click Top1", "click NextItems",
            "click CandiesTab", "click Candy1", "click PropsTab", "click Prop1", "click CandlesTab", "click Candle1", "click Next", "wait 0.1");
        Assert.True(Game.Obj("PopUp").activeSelf);
        Game.Do("wait 2.1");
        Assert.False(Game.Obj("PopUp").activeSelf);
    }

    /// <summary>Waits for the swinging cake to come within reach of x, then taps.</summary>
    static GameObject DropAt(float x)
    {
        // Tower().Cake changes after a drop, so the cake is read first and returned for the caller
        // to follow.
        GameObject cake = Tower().Cake;
        // Up to 500 waits of 0.02 s (10 s) for the cake to swing within 0.1 of x; the tap lands
        // anywhere, since its position is not used for aiming.
        for (int i = 0; i < 500 && Mathf.Abs(cake.transform.position.x - x) > 0.1f; i++) Game.Do("wait 0.02");
        Game.Do("tap 0 0");
        return cake;
    }

    [Fact]
    public void CakeTower_TenLandedCakes_Score100_RaiseTheCamera_AndCompleteTheLevel()
    {
        ToTower();
        GameObject cake = null;
        for (int n = 1; n <= 10; n++)
        {
            cake = DropAt(0);
            Game.Do("wait 2");
            Assert.Equal(10 * n, GameManager.Instance.Coins);
            Assert.Equal((10 * n).ToString(), Game.Obj("coinsad").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal(n + 1, cake.GetComponent<SpriteRenderer>().sortingOrder);
            Assert.Equal("table", cake.tag);
            // Expected camera height by cake count, to one decimal: counts 1 to 3 give 0, 4 to 7
            // give 2.5, 8 and 9 give 5, and 10 gives 7.5; for example n = 5 expects 2.5.
            Assert.Equal(n < 4 ? 0 : n < 8 ? 2.5f : n < 10 ? 5 : 7.5f, Camera.main.transform.position.y, 1);
        }
        Assert.True(Game.Obj("LevelComplete").activeSelf);
        Assert.True(Game.Obj("Prt2").GetComponent<ParticleSystem>().isPlaying);
        Game.Do("wait 1");
        // A second after the win, no new cake has replaced the last one.
        Assert.Same(cake, Tower().Cake);
        Game.Do("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("Button2"));
        Assert.Equal(2, Game.Scene);
    }

    [Fact]
    public void CakeTower_AMissFallsIntoTheFailZone_FailsTheLevel_ReplayStartsAgain()
    {
        ToTower();
        // A drop at x 4 misses the stack and falls into the fail zone.
        GameObject cake = DropAt(4f);
        Game.Do("wait 3");
        Assert.False(cake);
        Assert.True(Game.Obj("fail").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Obj("LevelFail").activeSelf);
        Assert.Same(cake, Tower().Cake);
        Game.Do("click Replay");
        Assert.Equal(4, Game.Scene);
        Assert.Equal(0, GameManager.Instance.Coins);
    }

    [Fact]
    public void CakeTower_TapWhileNoCakeSwings_DoesNothing()
    {
        ToTower();
        GameObject cake = DropAt(0);
        // The first tap comes while the dropped cake is still falling; neither tap drops anything,
        // so coins stay at 10 and the new current cake keeps gravity scale 0.
        Game.Do("tap 0 0", "wait 1.7", "tap 0 0", "wait 1");
        Assert.Equal(10, GameManager.Instance.Coins);
        Assert.NotSame(cake, Tower().Cake);
        Assert.Equal(0f, Tower().Cake.GetComponent<Rigidbody2D>().gravityScale);
    }
}

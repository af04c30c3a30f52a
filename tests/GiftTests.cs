/*
 * Plays the gift-packing level (level 3, scene 6) and the balloon level after it (scene 11).
 * ToFlaps drags the gift into the box and picks a paper, and Fold swipes one flap toward the box,
 * so a test can stop before the flaps or before the balloons. Pop finds a balloon of the requested
 * kind and taps it. The balloon tests read the FillingBar height to see clean pops fill it, and
 * dirty pops and escaped balloons lower it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GiftTests
{
    static GiftPackingMiniGame Packing() { return Game.Obj("bg").GetComponent<GiftPackingMiniGame>(); }

    /// <summary>Level 3 up to the armed flaps: the gift dragged into the box, a paper chosen, Next.</summary>
    static void ToFlaps()
    {
        Game.ToLevel(3);
        // Waits 1 s for the gift to reach its resting place at (3.01, -2.02), drags it via (1, -1)
        // to the box centre, waits 1.5 s for it to settle, then picks a paper and waits 0.6 s for
        // the flaps.
        Game.Do("wait 1", "down 3.01 -2.02", "move 1 -1", "move 0 0", "up", "wait 1.5", "click Paper2", "click Next", "wait 0.6");
    }

    static void Fold(string flap)
    {
        Vector3 at = Game.Obj(flap).transform.position;
        // Each flap is dragged 0.4 toward the box: top goes down, bottom goes up, Right goes left,
        // and any other name, here left, goes right.
        Vector3 by = flap == "top" ? new Vector3(0, -0.4f) : flap == "bottom" ? new Vector3(0, 0.4f) : flap == "Right" ? new Vector3(-0.4f, 0) : new Vector3(0.4f, 0);
        Game.Do($"down {at.x} {at.y}", $"move {at.x + by.x} {at.y + by.y}", "up", "wait 0.2");
    }

    [Fact]
    public void GiftPacking_GiftIntoBox_Paper_FourFolds_Ribbon_Card_ThenBalloons()
    {
        Game.ToLevel(3);
        Assert.Equal(6, Game.Scene);
        GameObject gift = Packing().GiftPas;
        Game.Do("wait 1");
        // Formatted vectors are compared so that float noise in the last digits does not matter.
        Assert.Equal(new Vector3(3.01f, -2.021f, 0).ToString(), gift.transform.position.ToString());
        Assert.NotEqual(1f, gift.transform.localScale.x);
        Game.Do("down 3.01 -2.02", "move 1 -1", "move 0 0", "up", "wait 1.5");
        // On release inside the box the gift snaps to (-0.27, 0.33), not the (0, 0) it was dragged
        // to, and the box cover moves down to y 0.05.
        Assert.Equal(new Vector3(-0.27f, 0.33f, 0).ToString(), gift.transform.position.ToString());
        Assert.Equal(0.05f, Game.Obj("BoxCover").transform.position.y, 2);
        Assert.True(Game.Obj("Papers").activeInHierarchy);
        Game.Do("click Paper2");
        // Paper2 shows the sprites named TopCover1 and LeftCover1; the names are asserted as they
        // are.
        Assert.Equal("TopCover1", Game.Sprite("top").sprite.name);
        Assert.Equal("LeftCover1", Game.Sprite("left").sprite.name);
        Game.Do("click Next", "wait 0.6");
        Assert.False(Game.Obj("Papers").activeSelf);
        Assert.Equal(1f, Game.Sprite("Hint4").color.a);
        foreach (string flap in new[] { "top", "bottom", "Right", "left" }) Fold(flap);
        // A folded flap shows flipped: top on y, Right on x.
        Assert.True(Game.Sprite("top").flipY);
        Assert.True(Game.Sprite("Right").flipX);
        Assert.Equal(0.64f, Game.Obj("top").transform.position.y, 2);
        Assert.Equal(0f, Game.Sprite("Hint3").color.a);
        Assert.True(Game.Obj("pageturn").GetComponent<AudioSource>().isPlaying);
        Game.Do("wait 0.6");
        Assert.True(Game.Obj("Ribbons").activeInHierarchy);
        Game.Do("click RibbonItem3");
        Assert.Equal("Ribbon2", Game.Sprite("Ribbon").sprite.name);
        Game.Do("click Next", "wait 1.1");
        Assert.True(Game.Obj("Cards").activeInHierarchy);
        Game.Do("click CardItem1");
        Assert.True(Game.Obj("Card").activeSelf);
        Game.Do("click Next");
        Assert.Equal(11, Game.Scene);
    }

    [Fact]
    public void GiftPacking_GiftReleasedOutsideTheBox_SnapsBack()
    {
        Game.ToLevel(3);
        GameObject gift = Packing().GiftPas;
        Game.Do("wait 1", "down 3.01 -2.02", "move 4 1");
        // While held, the gift follows the pointer to y 1; released there, outside the box, it
        // returns to y -2.02, stays draggable, and the cover stays at 6.
        Assert.Equal(1f, gift.transform.position.y, 1);
        Game.Do("up", "wait 1");
        Assert.Equal(-2.02f, gift.transform.position.y, 2);
        Assert.NotNull(gift.GetComponent<Drag2>());
        Assert.Equal(6f, Game.Obj("BoxCover").transform.position.y);
    }

    [Fact]
    public void GiftPacking_SwipeTheWrongWay_FoldsNothing()
    {
        ToFlaps();
        // Drags the top flap upward and the Right flap rightward, both away from the box.
        Game.Do("down -0.09 1.3", "move -0.09 1.7", "up", "down 1.4 0", "move 1.8 0", "up", "wait 0.2");
        Assert.False(Game.Sprite("top").flipY);
        Assert.False(Game.Sprite("Right").flipX);
        Assert.Equal(1f, Game.Sprite("Hint1").color.a);
        // The GameManager count stays 0, so neither wrong-way swipe counted as a fold.
        Assert.Equal(0, GameManager.Instance.count);
    }

    /// <summary>Packs the gift and goes on to the balloons.</summary>
    static void ToBalloons()
    {
        ToFlaps();
        foreach (string flap in new[] { "top", "bottom", "Right", "left" }) Fold(flap);
        Game.Do("wait 0.6", "click RibbonItem1", "click Next", "wait 1.1", "click CardItem1", "click Next", "wait 0.1");
    }

    static float Bar() { return Game.Sprite("FillingBar").size.y; }

    /// <summary>Taps the first balloon on screen of the kind asked for; false if there is none.</summary>
    static bool Pop(bool dirty)
    {
        GameObject balloon = Object.FindObjectsOfType<GeneratingBalons>().Select(b => b.gameObject)
            .FirstOrDefault(b => (b.tag == "Dirty") == dirty && b.transform.position.y > -5);
        if (balloon == null) return false;
        Vector3 at = balloon.transform.position;
        // Tapping 0.02 above the balloon's centre must destroy it at once, which the next line
        // checks through Unity's false-on-destroyed rule.
        Game.Do($"tap {at.x} {at.y + 0.02f}");
        Assert.False(balloon);
        return true;
    }

    [Fact]
    public void Balloons_CleanPopsFillTheBar_DirtyLowerIt_FullBarShowsNext_WhichOpensLevel4()
    {
        ToBalloons();
        Assert.Equal(11, Game.Scene);
        while (!Pop(false)) Game.Do("wait 0.1");
        Assert.Equal(0.5f, Bar());
        Assert.True(Game.Obj("Explosion").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Game.Obj("ExpSound").GetComponent<AudioSource>().isPlaying);
        while (!Pop(true)) Game.Do("wait 0.1");
        // One clean pop sets the bar to 0.5, so after a dirty pop it must be lower.
        Assert.True(Bar() < 0.5f);
        // Pops clean balloons every 0.1 s, for up to 2000 rounds (200 s), until the full bar shows
        // Next.
        for (int i = 0; i < 2000 && !Game.Obj("Next").activeSelf; i++)
        {
            Pop(false);
            Game.Do("wait 0.1");
        }
        Assert.True(Game.Obj("Next").activeSelf);
        Game.Do("wait 3");
        // Three seconds after Next appears, no balloons are left on screen.
        Assert.Empty(Object.FindObjectsOfType<GeneratingBalons>());
        Game.Do("click Next", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Button4"));
        Assert.Equal(2, Game.Scene);
        Assert.True(Game.Obj("Button4").GetComponent<UnityEngine.UI.Button>().enabled);
    }

    [Fact]
    public void Balloons_AnEscapedBalloon_LowersTheBar()
    {
        ToBalloons();
        while (!Pop(false)) Game.Do("wait 0.1");
        Assert.Equal(0.5f, Bar());
        Game.Do("wait 4.5");
        // No further pops occur, and after 4.5 s the 0.5 from the first pop has fallen to 0.
        Assert.Equal(0f, Bar());
    }
}

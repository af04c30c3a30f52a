/*
 * Plays the bear level (opened as level 4, scene 8) through the shared Game driver, holding the
 * bear with a pointer press and steering it under falling cakes. ToBear must run first in each
 * test, because Catch relies on the press ToBear starts still being held. Catch picks a cake,
 * moves the pointer beneath it one short wait at a time until that cake is gone, and then returns
 * the bar's change. It also leaves the cake's tag in the shared eaten field for the tests to read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BearTests
{
    static float Bar() { return Game.Sprite("FillingBar").size.y; }

    /// <summary>
    /// Tag of the cake Catch last aimed at; once Catch returns, it is the tag of the cake that was
    /// just eaten.
    /// </summary>
    static string eaten;

    /// <summary>With the bear held, moves it under the lowest falling cake with the tag (any, for none)
    /// until one is eaten; gives the bar's change in the frame it was eaten.</summary>
    static float Catch(string tag)
    {
        for (int i = 0; i < 2000; i++)
        {
            // Only cakes above y -0.6 are kept, so ones already past the bear are skipped; the
            // lowest of the rest arrives next.
            GameObject cake = Object.FindObjectsOfType<GenerateCake>().Select(c => c.gameObject)
                .Where(c => (tag == null || c.tag == tag) && c.transform.position.y > -0.6f).OrderBy(c => c.transform.position.y).FirstOrDefault();
            if (cake == null)
            {
                Game.Do("wait 0.02");
                continue;
            }
            float before = Bar();
            // The pointer drags the held bear, and -1.5 is the height ToBear pressed at.
            Game.Do($"move {cake.transform.position.x} -1.5");
            Game.Do("wait 0.02");
            eaten = cake.tag;
            // A destroyed GameObject compares false in Unity, which marks the eat; otherwise the
            // next pass picks again, giving up after 2000 waits of 0.02 s, about 40 s.
            if (!cake) return Bar() - before;
        }
        Assert.Fail("no " + tag + " cake was eaten");
        return 0;
    }

    static void ToBear()
    {
        Game.ToLevel(4);
        Game.Do("wait 0.1");
        Assert.True(Game.Obj("PopUp").activeSelf);
        Game.Do("wait 2", "down 0 -1.5");
    }

    [Fact]
    public void Bear_EatsCleanCakes_UntilTheBarIsFull_ThenNextUnlocksLevel5()
    {
        ToBear();
        Assert.Equal(8, Game.Scene);
        Assert.False(Game.Obj("PopUp").activeSelf);
        Assert.True(Game.Obj("mouth").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("BearMouth0", Game.Sprite("mouth").sprite.name);
        Assert.True(Game.Obj("Click").GetComponent<AudioSource>().isPlaying);
        Game.Do("move 6 2");
        // Comparing the formatted vectors avoids exact float equality; the bear stops at x 3.83
        // and y -1.49, not at the pointer's 6 and 2.
        Assert.Equal(new Vector3(3.83f, -1.49f, 0).ToString(), Game.Obj("Bear").transform.position.ToString());
        Assert.Equal(0.5f, Catch("EatAbleCake"));
        Assert.True(Game.Obj("Eating").GetComponent<AudioSource>().isPlaying);
        for (int i = 0; i < 40 && !Game.Obj("Next").activeSelf; i++) Catch("EatAbleCake");
        Assert.True(Game.Obj("Next").activeSelf);
        Assert.Null(Game.Obj("Bear").GetComponent<Drag2>());
        Assert.True(Game.Obj("Prt").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Game.Obj("Front2").GetComponent<AudioSource>().isPlaying);
        Game.Do("up", "wait 3");
        Assert.Empty(Object.FindObjectsOfType<GenerateCake>());
        Game.Do("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("Button5"));
        Assert.Equal(2, Game.Scene);
    }

    [Fact]
    public void Bear_ADirtyCake_LowersTheBar()
    {
        ToBear();
        float change = 0;
        eaten = null;
        // Any cake is taken only while the bar is above zero; at zero a clean cake is caught
        // first, so the -0.5 checked below is measured from a positive bar.
        for (int i = 0; i < 100 && eaten != "Dirty"; i++) change = Bar() > 0 ? Catch(null) : Catch("EatAbleCake");
        Assert.Equal("Dirty", eaten);
        Assert.Equal(-0.5f, change);
    }

    [Fact]
    public void Bear_ACakeAtTheClosedMouth_IsNotEaten()
    {
        ToBear();
        Catch("EatAbleCake");
        GameObject cake = Object.FindObjectsOfType<GenerateCake>().Select(c => c.gameObject).OrderByDescending(c => c.transform.position.y).First();
        Game.Do($"move {cake.transform.position.x} -1.5", "up");
        Assert.False(Game.Obj("mouth").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("BearMouth1", Game.Sprite("mouth").sprite.name);
        // The loop below waits until the cake is gone or has fallen half a unit past the mouth, so
        // a cake that still exists went past the closed mouth uneaten.
        float mouth = Game.Obj("mouth").transform.position.y;
        while (cake && cake.transform.position.y > mouth - 0.5f) Game.Do("wait 0.1");
        Assert.True(cake);
        Assert.True(Bar() <= 0.5f);
    }
}

/*
 * Drives the cake-cutting scene and then the gift-opening scene with scripted pointer gestures,
 * and checks sprites, positions, components and scene numbers after each step. Every test loads a
 * level with the fixed choices in Picks before sending any input. Cut, DragPiece and Towel wrap
 * the gestures that recur, and ToGifts chains them to get past the cake scene into the gifts
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartyTests
{
    /// <summary>
    /// Values passed to ToLevel, which the first test checks against sprite names: PentNumber=3
    /// gives "Pants3" on Animal3Pants, ManagerTopLayerNumber=3 gives "Top3" and
    /// ManagerBaseLayerNumber=1 gives "Base1".
    /// </summary>
    static readonly string[] Picks = { "PentNumber=3", "ManagerShirtNumber=1", "ManagerCapNumber=2", "ManagerGlassesNumber=3", "ManagerShoeNumber=2",
        "ManagerScarfNumber=1", "ManagerTopLayerNumber=3", "ManagerMidLayerNumber=2", "ManagerBaseLayerNumber=1", "ManagerCandiesNumber=2" };

    /// <summary>
    /// Looks the plate up again on every call, so the count reflects the plate's children at that
    /// moment: 9 after Cut.
    /// </summary>
    static GameObject[] Pieces() { return Enumerable.Range(0, Game.Obj("Plate").transform.childCount).Select(i => Game.Obj("Plate").transform.GetChild(i).gameObject).ToArray(); }

    /// <summary>Two up-down strokes of the knife across the cake on the plate: nine pieces.</summary>
    static void Cut()
    {
        // The stroke starts at (5,-2), the point where the first test expects the knife to rest
        // again after release.
        Game.Do("down 5 -2", "move 2 0", "move 2 -1", "move 2 -4", "move 1.5 -4", "move 1.5 0", "up");
    }

    /// <summary>Drags a piece from the plate to the point and lets it go.</summary>
    static GameObject DragPiece(float x, float y)
    {
        // The last child is the piece that is dragged, and its position is read first so the press
        // lands on it.
        GameObject piece = Pieces().Last();
        Vector3 at = piece.transform.position;
        Game.Do($"down {at.x} {at.y}", "move 0 0", $"move {x} {y}", "up");
        return piece;
    }

    /// <summary>
    /// One wipe per call; the first wipe takes the splash alpha from 1 to about 0.95.
    /// </summary>
    static void Towel() { Game.Do("down -5 -3", "move -6 1", "up"); }

    [Fact]
    public void CuttingCake_DressedPetsAndCake_CutEatWipe_ThenNextOpensTheGifts()
    {
        Game.ToLevel(5, 2, Picks);
        Assert.Equal(10, Game.Scene);
        Game.Do("wait 0.1");
        Assert.True(Game.Obj("bg2").activeSelf);
        Assert.Equal("Pants3", Game.Sprite("Animal3Pants").sprite.name);
        Assert.Equal("Cap2", Game.Sprite("Animal1Cap").sprite.name);
        Assert.Equal("Glasses3", Game.Sprite("Animal2Glasses").sprite.name);
        Assert.Equal("Shoe2", Game.Sprite("Animal1LeftShoe").sprite.name);
        Assert.Equal("Top3", Game.Sprite("CakeTop").sprite.name);
        Assert.Equal("Base1", Game.Sprite("CakeBottom").sprite.name);
        Assert.Equal("Candy2", Game.Sprite("Candy9").sprite.name);
        // While the press is held, Hint1 is fully visible and the camera's slicer is enabled;
        // after release both are off.
        Game.Do("down 5 -2");
        Assert.Equal(1f, Game.Sprite("Hint1").color.a);
        Assert.True(Camera.main.GetComponent<SpriteSlicer2DDemoManager>().enabled);
        Game.Do("move 2 0", "move 2 -1", "move 2 -4", "move 1.5 -4", "move 1.5 0", "up");
        Assert.Equal(new Vector3(5, -2, 0).ToString(), Game.Obj("knife").transform.position.ToString());
        Assert.Equal(0f, Game.Sprite("Hint1").color.a);
        Assert.False(Camera.main.GetComponent<SpriteSlicer2DDemoManager>().enabled);
        Assert.Equal(9, Pieces().Length);
        Assert.All(Pieces(), p => Assert.NotNull(p.GetComponent<Drag3>()));
        // Letting go at (-6,1), by the mouth, removes the piece's Drag3 and starts the mouth
        // animation.
        GameObject piece = DragPiece(-6, 1);
        Assert.Null(piece.GetComponent<Drag3>());
        Assert.Equal(new Vector3(-6, 1, 0).ToString(), piece.transform.position.ToString());
        Assert.True(Game.Obj("Mouth").GetComponent<Animator>().enabled);
        Assert.Equal(0f, Game.Sprite("Hint3").color.a);
        // After 1.6 seconds the piece has shrunk to zero and the cream splash is showing.
        Game.Do("wait 1.6");
        Assert.Equal(0f, piece.transform.localScale.x);
        Assert.Equal(1f, Game.Sprite("splash").color.a);
        Assert.True(Game.Obj("splash").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("Cream2", Game.Sprite("Animal1Cream2").sprite.name);
        Game.Do("wait 1");
        Assert.Equal(0.5f, Game.Obj("towel").transform.localScale.x);
        Towel();
        Assert.Equal(0.95f, Game.Sprite("splash").color.a, 3);
        Assert.Equal(new Vector3(-5, -3, 0).ToString(), Game.Obj("towel").transform.position.ToString());
        int wipes = 1;
        for (; wipes < 30 && !Game.Obj("NextBtn").activeSelf; wipes++) Towel();
        Assert.True(wipes > 20);
        Assert.False(Game.Obj("splash").GetComponent<BoxCollider2D>().enabled);
        Assert.True(Game.Obj("Pr3").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Game.Obj("Front7").GetComponent<AudioSource>().isPlaying);
        GameObject balloon = Game.Obj("Balloon");
        Game.Do("tap -6 3");
        // A destroyed Unity object converts to false, so this checks that the tap destroyed the
        // balloon.
        Assert.False(balloon);
        Assert.True(Game.Obj("Explosion").GetComponent<ParticleSystem>().isPlaying);
        Game.Do("click NextBtn");
        Assert.Equal(9, Game.Scene);
    }

    [Fact]
    public void CuttingCake_APieceReleasedAwayFromTheMouth_IsNotEaten_AndSnapsBack()
    {
        Game.ToLevel(5, 1, Picks);
        Cut();
        Vector3 start = Pieces().Last().transform.position;
        GameObject piece = DragPiece(0, 2);
        // A release at (0,2), away from the mouth, puts the piece back where it started and keeps
        // it draggable.
        Assert.Equal(start.ToString(), piece.transform.position.ToString());
        Assert.NotNull(piece.GetComponent<Drag3>());
        Assert.Equal(1f, Game.Sprite("Hint2").color.a);
        Assert.False(Game.Obj("Mouth").GetComponent<Animator>().enabled);
    }

    /// <summary>Plays the cake scene through to the gifts.</summary>
    static void ToGifts(int pet)
    {
        Game.ToLevel(5, pet, Picks);
        Cut();
        DragPiece(-6, 1);
        // 2.6 seconds covers the 1.6 seconds of eating plus the 1 second the first test waits
        // before the towel is ready.
        Game.Do("wait 2.6");
        for (int i = 0; i < 30 && !Game.Obj("NextBtn").activeSelf; i++) Towel();
        Game.Do("click NextBtn", "wait 0.1");
    }

    [Fact]
    public void GiftOpening_ThreeBoxesInTurn_FreeTheGifts_TheLastEndsTheParty()
    {
        ToGifts(3);
        Assert.Equal(9, Game.Scene);
        Assert.True(Game.Obj("bg3").activeSelf);
        Assert.Equal("Scarf1", Game.Sprite("Animal3Scarf").sprite.name);
        Assert.Equal("Glasses3", Game.Sprite("Animal3Glasses").sprite.name);
        // The arrow starts over the first box at x=-4, and taps land just below it at y=-1.
        Assert.Equal(new Vector3(-4, 0, 0).ToString(), Game.Obj("Arrow").transform.position.ToString());
        Game.Do("tap -4 -1");
        Assert.Equal(0f, Game.Sprite("ArrowSprite").color.a);
        Assert.True(Game.Obj("btn").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector3(-4, 0, 0).ToString(), Game.Obj("Pr3").transform.position.ToString());
        Game.Do("wait 3.6");
        // After 3.6 seconds the gift has left its box, the box has slid off to x=-9, and the arrow
        // has moved on to the second box at x=0.
        Assert.Null(Game.Obj("Gift1").transform.parent);
        Assert.Equal(-9f, Game.Obj("Box1").transform.position.x, 2);
        Assert.True(Game.Obj("Box2").activeSelf);
        Assert.Equal(new Vector3(0, 0, 0).ToString(), Game.Obj("Arrow").transform.position.ToString());
        Assert.Equal(1f, Game.Sprite("ArrowSprite").color.a);
        // The same point now hits the freed gift, which moves out to about x=-1 and animates, then
        // is back at -4 after a further 2.6 seconds.
        Game.Do("tap -4 -1", "wait 2.5");
        Assert.Equal(-1f, Game.Obj("Gift1").transform.position.x, 1);
        Assert.True(Game.Obj("Gift1").GetComponent<Animator>().enabled);
        Game.Do("wait 2.6");
        Assert.Equal(-4f, Game.Obj("Gift1").transform.position.x, 2);
        Game.Do("tap 0 -1", "wait 3.2", "tap 0 -1");
        Assert.True(Game.Obj("part").GetComponent<ParticleSystem>().isPlaying);
        Game.Do("tap 4 -1", "wait 3.2");
        Assert.Equal(new Vector3(2.25f, 0.05f, 0).ToString(), Game.Obj("Lid3").transform.localPosition.ToString());
        Game.Do("tap 4 -1");
        Assert.Equal(0f, Game.Sprite("Gift3Closed").color.a);
        Assert.Equal(1f, Game.Sprite("Gift3Open").color.a);
        Assert.True(Game.Obj("Next").activeSelf && Game.Obj("Home").activeSelf && Game.Obj("Rate").activeSelf);
        Assert.True(Game.Obj("Rain2").GetComponent<ParticleSystem>().isPlaying);
        Game.Do("wait 0.6");
        Assert.Equal(-0.9f, Game.Obj("carton").transform.position.y, 2);
        // The carton has dropped to y=-0.9, so a tap at that height hits it and tilts it.
        Game.Do("tap 4 -0.9", "wait 0.05");
        Assert.NotEqual(0f, Game.Obj("carton").transform.eulerAngles.z);
        Assert.Contains("would open the store page", Game.Output("click Rate"));
        Game.Do("click Home");
        Assert.Equal(0, Game.Scene);
        // Going Home lands on scene 0 with the Button5 preference reading 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Button5"));
    }

    [Fact]
    public void GiftOpening_ASecondTapOnABoxWhileItOpens_IsIgnored()
    {
        ToGifts(1);
        // The second tap comes 0.5 seconds into the opening; after 5 seconds the box ends at x=-9,
        // the same as after a single tap, and the gift's animator is still off.
        Game.Do("tap -4 -1", "wait 0.5", "tap -4 -1", "wait 5");
        Assert.Equal(-9f, Game.Obj("Box1").transform.position.x, 2);
        Assert.False(Game.Obj("Gift1").GetComponent<Animator>().enabled);
    }
}

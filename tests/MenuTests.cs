/*
 * Covers the front screens: the main menu with its exit prompt, privacy policy, rating button,
 * music and blinking decoration, then the pet choice (scene 1) and the level menu (scene 2). Each
 * test begins from Game.Start or a fresh load and inspects buttons, animators, scene index, saved
 * preferences and printed output. The menu's panels disable Play and Rate while open, and closing
 * them enables those again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenu_TitleSlidesIn_PlayLocksPlayAndRateAndLoadsPetChoice()
    {
        Game.Start();
        // The title starts above y 2 and has slid down to 1.18 a second later.
        Assert.True(Game.Obj("Title").transform.position.y > 2);
        Game.Do("wait 1");
        Assert.Equal(1.18f, Game.Obj("Title").transform.position.y, 2);
        Button play = Game.Obj("Play").GetComponent<Button>(), rate = Game.Obj("Rate").GetComponent<Button>();
        Game.Do("click Play");
        Assert.False(play.enabled);
        Assert.False(rate.enabled);
        Assert.Equal(1, Game.Scene);
    }

    [Fact]
    public void ExitPrompt_EscapeOpensAndLocks_NoUnlocks_YesQuits()
    {
        Game.Start();
        Game.Do("key Escape");
        Assert.True(Game.Obj("ExitBox").activeSelf);
        Assert.False(Game.Obj("Play").GetComponent<Button>().enabled);
        // The exit prompt disables the Play button and Rate's animator; after No, Rate's button
        // and Play's animator are enabled again.
        Assert.False(Game.Obj("Rate").GetComponent<Animator>().enabled);
        Game.Do("click No");
        Assert.False(Game.Obj("ExitBox").activeSelf);
        Assert.True(Game.Obj("Rate").GetComponent<Button>().enabled);
        Assert.True(Game.Obj("Play").GetComponent<Animator>().enabled);
        Game.Do("key Escape", "click Yes");
        // Yes leaves the game by setting Engine.quit rather than ending the test run.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PrivacyPolicy_OpensLockingPlayAndRate_CloseUnlocks()
    {
        Game.Start();
        Game.Do("click PrivacyPolicy");
        Assert.True(Game.Obj("Policy").activeSelf);
        Assert.False(Game.Obj("Play").GetComponent<Button>().enabled);
        Assert.False(Game.Obj("Rate").GetComponent<Button>().enabled);
        Game.Do("click Close");
        Assert.False(Game.Obj("Policy").activeSelf);
        Assert.True(Game.Obj("Play").GetComponent<Button>().enabled);
    }

    [Fact]
    public void Escape_WhilePolicyIsOpen_DoesNothing()
    {
        Game.Start();
        Game.Do("click PrivacyPolicy", "key Escape");
        // With the policy open, Escape does not open the exit box.
        Assert.False(Game.Obj("ExitBox").activeSelf);
    }

    [Fact]
    public void RateUs_CallsTheRatingStandIn()
    {
        Game.Start();
        // Game.Output captures what the click prints to the console, and that text is what is
        // checked.
        Assert.Contains("would open the store page", Game.Output("click Rate"));
    }

    [Fact]
    public void BackgroundMusic_SurvivesLoads_AndOnlyTheFirstCopyStays()
    {
        Game.Start();
        GameObject music = Game.Obj("BgSound");
        Game.Do("click Play", "wait 0.1");
        Assert.Same(music, Game.Obj("BgSound"));
        Game.Do("key Escape", "wait 0.1");
        Assert.Equal(0, Game.Scene);
        // After returning to the menu, a single BgSoundController exists and it is the object from
        // the first load, still playing.
        Assert.Same(music, Object.FindObjectsOfType<BgSoundController>().Single().gameObject);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Blink_HidesAndShowsTheDecorationAgainAndAgain()
    {
        Game.Start();
        int changes = 0;
        float alpha = Game.Sprite("Star").color.a;
        // Samples the star's alpha every 0.02 s for 300 steps (6 s) and counts each change; four
        // or more mean it blinks repeatedly.
        for (int i = 0; i < 300; i++)
        {
            Game.Do("wait 0.02");
            if (Game.Sprite("Star").color.a != alpha) changes++;
            alpha = Game.Sprite("Star").color.a;
        }
        Assert.True(changes >= 4, "changes: " + changes);
    }

    [Fact]
    public void PetChoice_StoresThePet_LocksButtons_PlaysItsAnimation_ThenLoadsLevelMenu()
    {
        Game.Start();
        Game.Do("click Play", "wait 0.1", "click Button3");
        Assert.Equal(3, GameManager.Instance.ManagerPetSelection);
        Assert.Equal(3, PlayerPrefs.GetInt("ManagerPetSelectionNumber"));
        Assert.False(Game.Obj("Button1").GetComponent<Button>().interactable);
        // The chosen pet is stored in GameManager and preferences, the other buttons stop
        // accepting clicks, and the pet plays its selection state.
        Assert.Equal("SelcetionCharaterMovement", Game.Obj("Pet3").GetComponent<Animator>().state);
        Game.Do("wait 1.4");
        // The level menu loads between 1.4 s and 1.6 s after the pick.
        Assert.Equal(1, Game.Scene);
        Game.Do("wait 0.2");
        Assert.Equal(2, Game.Scene);
        // A fresh start shows that Escape on the pet screen returns to the main menu.
        Game.Start();
        Game.Do("click Play", "wait 0.1", "key Escape");
        Assert.Equal(0, Game.Scene);
    }

    [Fact]
    public void LevelMenu_OpenLevel_FillsTheBar_ReadsSavedPicks_ShowsAnAd_AndLoadsIt()
    {
        Game.Start();
        PlayerPrefs.SetInt("Button3", 1);
        PlayerPrefs.SetInt("PentNumber", 2);
        Game.Do("click Play", "wait 0.1", "click Button1", "wait 2");
        Assert.True(Game.Obj("Button3").GetComponent<Button>().enabled);
        // The counter is read before the click; its parity decides the ad: an even count expects
        // the AdMob interstitial, an odd count the Unity ad.
        int ads = SelectionEvent.currentaddnumber;
        Game.Do("click Button3");
        Assert.True(Game.Obj("LoadingBg").activeSelf);
        // While loading, the other level buttons stop accepting clicks; after 2 s the bar's width
        // is 4, to the nearest unit.
        Assert.False(Game.Obj("Button4").GetComponent<Button>().interactable);
        Game.Do("wait 2");
        Assert.Equal(4f, Game.Sprite("FillingBar").size.x, 0);
        string output = Game.Output("wait 3");
        Assert.Contains(ads % 2 == 0 ? "show the AdMob interstitial" : "show the Unity ad", output);
        // The trousers saved as PentNumber before the load are read back into GameManager.
        Assert.Equal(2, GameManager.Instance.ManagerPent);
        Assert.Equal(6, Game.Scene);
    }

    [Fact]
    public void LevelMenu_LockedLevel_CannotBeChosen()
    {
        Game.Start();
        Game.Do("click Play", "wait 0.1", "click Button1", "wait 2");
        // Only Button1 was clicked, to choose the pet, so level 2 stays locked; clicking it does
        // nothing, even after 5 s.
        Assert.False(Game.Obj("Button2").GetComponent<Button>().enabled);
        Game.Do("click Button2", "wait 5");
        Assert.False(Game.Obj("LoadingBg").activeSelf);
        Assert.Equal(2, Game.Scene);
    }
}

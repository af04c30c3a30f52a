/*
 * Plays the dress-up level (level 2, scene 5) with pet 2, choosing clothes category by category.
 * The main test checks the worn sprites and the values saved to preferences and GameManager, along
 * with the pet's animator flags and face. It also checks that Next appears only after the last
 * category, the scarf. The second test shows that clicking an item before opening its category tab
 * has no effect.
 */
using UnityEngine;
using Xunit;

public class DressUpTests
{
    [Fact]
    public void DressUp_EveryCategoryDressesThePet_ThenNextUnlocksLevel3()
    {
        Game.ToLevel(2, pet: 2);
        Assert.Equal(5, Game.Scene);
        Assert.True(Game.Obj("bg2").activeSelf);
        Assert.False(Game.Obj("bg1").activeSelf);
        // The clothes layer is parented to the chosen pet, so it moves with it.
        Assert.Same(Game.Obj("Pet2").transform, Game.Obj("Clothes").transform.parent);
        Animator pet = Game.Obj("Pet2").GetComponent<Animator>();
        Game.Do("click TrouserTab", "click Trouser2", "click ShirtTab");
        Assert.False(Game.Obj("Trousers").activeSelf);
        Assert.True(Game.Obj("Shirts").activeSelf);
        Assert.Equal("Trouser2", Game.Sprite("trouser").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("PentNumber"));
        Game.Do("click Shirt3");
        Assert.Equal(3, GameManager.Instance.ManagerShirt);
        Assert.Equal("Mouth0", Game.Sprite("Mouth2").sprite.name);
        Game.Do("click CapItemTab", "click CapItem1", "click GlassesItemTab", "click GlassesItem2");
        Assert.Equal(1f, Game.Sprite("Glasses").color.a);
        // Cap and glasses set the excited flag; choosing shoes then switches it off and sets
        // jumping.
        Assert.True(pet.bools["excited"]);
        Game.Do("click ShoeTab", "click Shoe1");
        Assert.Equal("Shoe1", Game.Sprite("LeftShoe").sprite.name);
        Assert.Equal("Shoe1", Game.Sprite("RightShoe").sprite.name);
        Assert.True(pet.bools["jumping"]);
        Assert.False(pet.bools["excited"]);
        // Next is still hidden after five categories and appears only once a scarf is picked.
        Assert.False(Game.Obj("Next").activeSelf);
        Game.Do("click ScarfTab", "click Scarf3");
        Assert.Equal(3, PlayerPrefs.GetInt("ManagerScarfNumber"));
        Assert.Equal("Mouth2", Game.Sprite("Mouth2").sprite.name);
        Assert.True(Game.Obj("Next").activeSelf);
        Assert.True(Game.Obj("Front1").GetComponent<AudioSource>().isPlaying);
        Game.Do("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("Button3"));
        Assert.Equal(2, Game.Scene);
    }

    [Fact]
    public void DressUp_ItemBeforeAnyCategory_ChangesNothing()
    {
        Game.ToLevel(2);
        Game.Do("click Trouser1");
        // An unchosen item keeps alpha 0 and a GameManager value of 0.
        Assert.Equal(0f, Game.Sprite("trouser").color.a);
        Assert.Equal(0, GameManager.Instance.ManagerPent);
    }
}

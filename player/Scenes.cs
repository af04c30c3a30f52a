// The scenes' set-ups, in place of Unity's scene files: each builds only the objects, components, child
// orders, tags, inspector fields and button wiring that its scripts reach. Sprites are blank (a name only).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Each set-up is tied to the index that LoadScene uses, such as LoadScene(2) for
        // LevelMenu; no scene is registered at 7.
        Add(0, "MainMenu", MainMenuScene);
        Add(1, "SelectionOfPets", SelectionOfPetsScene);
        Add(2, "LevelMenu", LevelMenuScene);
        Add(3, "MakingAndDecor", MakingAndDecorScene);
        Add(4, "CakeTower", CakeTowerScene);
        Add(5, "PetDresUp", PetDresUpScene);
        Add(6, "GiftPacking", GiftPackingScene);
        Add(8, "BearCakeEating", BearCakeEatingScene);
        Add(9, "GiftOpening", GiftOpeningScene);
        Add(10, "CuttingCake", CuttingCakeScene);
        Add(11, "Balloons", BalloonsScene);
    }

    static void Add(int index, string name, Action setUp)
    {
        // Every set-up is wrapped so that it prints scene N NAME and builds the camera before its
        // own objects, which is why set-ups can look up Main Camera by name.
        Engine.Register(index, name, () =>
        {
            Console.WriteLine("scene " + index + " " + name);
            Camera();
            setUp();
        });
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent; without a
        // parent they are world points.
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Each sprite carries the object's own name and the given size, sorting order and alpha; alpha
    /// 0 makes a placeholder that exists and can be found but is not seen, as with ForCandies and
    /// the garments.
    /// </summary>
    static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, float w = 1, float h = 1, int order = 0, float alpha = 1)
    {
        GameObject o = Obj(name, x, y, parent);
        SpriteRenderer r = o.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(name);
        r.size = new Vector2(w, h);
        r.sortingOrder = order;
        r.color = new Color(1, 1, 1, alpha);
        return o;
    }

    /// <summary>
    /// A button is an Image and a Button with one click listener and no Text child; Player's click
    /// command invokes that listener.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject parent, UnityAction click)
    {
        GameObject o = Obj(name, x, y, parent);
        o.AddComponent<Image>().sprite = new Sprite(name);
        o.AddComponent<Button>().onClick.AddListener(click);
        return o;
    }

    /// <summary>
    /// Returns the object it was given so that it can wrap a creation expression; children added
    /// earlier stay, and become inactive in the hierarchy along with it.
    /// </summary>
    static GameObject Inactive(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Adds T, lets the caller set it, and returns the component rather than the object, hence the
    /// .gameObject on the mouth collider in CakeTower.
    /// </summary>
    static T With<T>(GameObject o, Action<T> set = null) where T : Component
    {
        T c = o.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Each name becomes a top-level object that holds only that one component.
    /// </summary>
    static void Sounds(params string[] names) { foreach (string n in names) Obj(n).AddComponent<AudioSource>(); }
    static void Particles(params string[] names) { foreach (string n in names) Obj(n).AddComponent<ParticleSystem>(); }
    /// <summary>
    /// Sprite names count from 0, so Sprites(Mouth, 4) gives Mouth0 to Mouth3, unlike Items, whose
    /// buttons count from 1.
    /// </summary>
    static List<Sprite> Sprites(string name, int count) { return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToList(); }

    /// <summary>Names a row of buttons prefix1..prefixN, each handing its number to the call.</summary>
    static void Items(string prefix, int count, GameObject parent, Action<int> call, int first = 1)
    {
        // Button i sits at x = 1.5 * i, y = -3.5, and calls with i - 1 + first: Items(Paper, 3,
        // ..., 0) wires Paper1 to 0 and Paper3 to 2, while the default wires Base1 to 1. n is
        // copied on each pass so that each listener keeps its own value.
        for (int i = 1; i <= count; i++)
        {
            int n = i - 1 + first;
            Button(prefix + i, i * 1.5f, -3.5f, parent, () => call(n));
        }
    }

    static GameObject Camera()
    {
        GameObject o = Obj("Main Camera");
        // The MainCamera tag is what lets Camera.main find this camera; z -10 places it in front
        // of the sprites at z 0.
        o.tag = "MainCamera";
        o.transform.position = new Vector3(0, 0, -10);
        o.AddComponent<Camera>();
        return o;
    }

    static void MainMenuScene()
    {
        MainMenu menu = Obj("Menu").AddComponent<MainMenu>();
        menu.txt = Sprite("Title", -2.47f, 8f);
        menu.play = Button("Play", 0, -1, null, menu.loadscene);
        menu.play.AddComponent<Animator>();
        menu.rate = Button("Rate", 2, -1, null, menu.rate_us);
        menu.rate.AddComponent<Animator>();
        Button("PrivacyPolicy", 5, -3.5f, null, menu.PrivacyPolicy);
        menu.box = Sprite("ExitBox", 0, 0, null, 6, 4, 10);
        menu.Yes = Button("Yes", -1, -0.5f, menu.box, menu.Yess);
        menu.No = Button("No", 1, -0.5f, menu.box, menu.Noo);
        // The exit box is built active with its Yes and No children and then deactivated, so both
        // stay inside it and start hidden.
        Inactive(menu.box);
        menu.Policy = Inactive(Sprite("Policy", 0, 0, null, 8, 5, 10));
        menu.CloseBtns = Inactive(Button("Close", 4, 3, null, menu.CloseBtn));
        GameObject music = Obj("BgSound");
        // The music starts playing as soon as it is made, before BgSoundController is added.
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<BgSoundController>();
        Sprite("Star", -5, 3).AddComponent<BlinkEffect>();
    }

    static void SelectionOfPetsScene()
    {
        SelectionOfPets pets = Obj("Pets").AddComponent<SelectionOfPets>();
        for (int i = 1; i <= 4; i++)
        {
            // pet is copied on each pass so that each button's listener keeps its own number; the
            // animals and their buttons sit at x -4.5, -1.5, 1.5 and 4.5.
            int pet = i;
            GameObject animal = Obj("Animal" + i, i * 3 - 7.5f, 0);
            Sprite("Pet" + i, 0, 0, animal).AddComponent<Animator>();
            Button("Button" + i, i * 3 - 7.5f, -3, null, () => pets.SelectPet(pet));
        }
    }

    static void LevelMenuScene()
    {
        SelectionEvent menu = Obj("Levels").AddComponent<SelectionEvent>();
        for (int i = 1; i <= 5; i++)
        {
            int level = i;
            GameObject button = Button("Button" + i, i * 2 - 6, 0, null, () => menu.buttonChoice(level));
            // Every level button starts disabled, at half alpha and with its Animator off, so Look
            // shows it as locked until something enables it.
            button.GetComponent<Button>().enabled = false;
            button.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            With<Animator>(button, a => a.enabled = false);
        }
        menu.LoadingBg = Sprite("LoadingBg", 0, 0, null, 12, 7, 20);
        // The filling bar starts zero wide inside the loading background, which is hidden only
        // after the bar is added.
        menu.FillingBar = Sprite("FillingBar", -4.8f, -3, menu.LoadingBg, 0, 0.5f, 21);
        Inactive(menu.LoadingBg);
    }

    static void MakingAndDecorScene()
    {
        MakingAndDecor cake = Obj("bg").AddComponent<MakingAndDecor>();
        // Grid holds three rows of cake-layer buttons, all calling layers; only the Bases row
        // starts active.
        cake.Grid = Obj("Grid", 572, 0);
        Items("Base", 3, Obj("Bases", 0, 0, cake.Grid), cake.layers);
        Items("Middle", 3, Inactive(Obj("Middles", 0, 0, cake.Grid)), cake.layers);
        Items("Top", 3, Inactive(Obj("Tops", 0, 0, cake.Grid)), cake.layers);
        cake.Grid1 = Obj("Grid1", 572, 0);
        // Grid1 holds the decoration rows, all calling Toping, and the whole of Grid1 starts
        // hidden.
        Items("Candy", 3, Inactive(Obj("Candies", 0, 0, cake.Grid1)), cake.Toping);
        Items("Prop", 3, Inactive(Obj("Props", 0, 0, cake.Grid1)), cake.Toping);
        Items("Candle", 3, Inactive(Obj("Candles", 0, 0, cake.Grid1)), cake.Toping);
        Inactive(cake.Grid1);
        cake.CakeMakingButton = Obj("CakeMakingButtons");
        // Of the making tabs, only BaseTab starts active; the decor tabs start hidden along with
        // their parent.
        Button("BaseTab", -6, 3, cake.CakeMakingButton, () => cake.CakeSelection(1));
        Inactive(Button("MiddleTab", -6, 2, cake.CakeMakingButton, () => cake.CakeSelection(2)));
        Inactive(Button("TopTab", -6, 1, cake.CakeMakingButton, () => cake.CakeSelection(3)));
        cake.CakeDecorButtons = Obj("CakeDecorButtons");
        Button("CandiesTab", -6, 3, cake.CakeDecorButtons, () => cake.DecorSelection(1));
        Button("PropsTab", -6, 2, cake.CakeDecorButtons, () => cake.DecorSelection(2));
        Button("CandlesTab", -6, 1, cake.CakeDecorButtons, () => cake.DecorSelection(3));
        Inactive(cake.CakeDecorButtons);
        // NextItems and Next share one spot and both start hidden.
        cake.NextButtonForchangingItems = Inactive(Button("NextItems", 6, -3, null, cake.BtnForNextItems));
        cake.NextButton = Inactive(Button("Next", 6, -3, null, cake.NextBTNCalling));
        cake.CakeBottom = Inactive(Sprite("cakeBottom", 0, -1.5f, null, 3, 1, 1));
        cake.CakeMiddle = Inactive(Sprite("CakeMid", 0, -0.5f, null, 2.5f, 1, 2));
        cake.CakeTop = Inactive(Sprite("CakeTop", 0, 0.5f, null, 2, 1, 3));
        // The placeholders are fully transparent: ForCandies1 to 9 run from x -1.2 to 1.2 in steps
        // of 0.3, and ForCandles1 to 4 run from -0.6 to 0.6 in steps of 0.4.
        for (int i = 1; i <= 9; i++) Sprite("ForCandies" + i, i * 0.3f - 1.5f, 1, null, 0.3f, 0.3f, 4, 0);
        Sprite("ForProps", 0, 1.5f, null, 1, 1, 4, 0);
        for (int i = 1; i <= 4; i++) Sprite("ForCandles" + i, i * 0.4f - 1, 1.2f, null, 0.2f, 0.6f, 4, 0);
        Sounds("Front1");
        Particles("Pr1");
    }

    static void CakeTowerScene()
    {
        CakeTowerMiniGame tower = Obj("bg").AddComponent<CakeTowerMiniGame>();
        // point is a child of the camera, so its local (0, 3) stays 3 above the camera as the
        // camera moves; the camera is there because Add builds it first.
        tower.point = Obj("point", 0, 3, GameObject.Find("Main Camera"));
        // Three cake templates, Cake1 to Cake3, each tagged EatAbleCake with a weightless
        // Rigidbody2D, a box collider and GeneratingCakeForTower, are handed to Engine.Prefab.
        tower.Objs = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject cake = Sprite("Cake" + i, 0, 0, null, 2, 1, 1);
            cake.tag = "EatAbleCake";
            With<Rigidbody2D>(cake, r => r.gravityScale = 0);
            cake.AddComponent<BoxCollider2D>();
            cake.AddComponent<GeneratingCakeForTower>();
            return Engine.Prefab(cake);
        }).ToList();
        tower.popup = Inactive(Sprite("PopUp", 0, 0, null, 6, 4, 30));
        tower.LevelComplete = Sprite("LevelComplete", 0, 0, null, 6, 4, 30);
        // Each result panel gets its button as a child before it is hidden, so the button starts
        // hidden with it.
        Button("Next", 1, -1, tower.LevelComplete, tower.Next);
        Inactive(tower.LevelComplete);
        tower.LevelFail = Sprite("LevelFail", 0, 0, null, 6, 4, 30);
        Button("Replay", -1, -1, tower.LevelFail, tower.Replay);
        Inactive(tower.LevelFail);
        GameObject table = Sprite("table", 0, -3.5f, null, 3, 1, 1);
        table.tag = "table";
        table.AddComponent<BoxCollider2D>();
        table.AddComponent<Colider1>();
        // A wide floor collider, 40 across at y -7, also carries Colider1, like the table.
        With<BoxCollider2D>(Obj("mouth", 0, -7), c => c.size = new Vector2(40, 1)).gameObject.AddComponent<Colider1>();
        With<Text>(Obj("coinsad", 5, 4), t => t.text = "0");
        Sounds("beep", "fail", "Front5");
        Particles("Prt2");
    }

    static void PetDresUpScene()
    {
        PetDresUp dress = Obj("bg").AddComponent<PetDresUp>();
        GameObject[] backgrounds = new GameObject[4];
        for (int i = 1; i <= 4; i++)
        {
            // All four backgrounds stay active here, unlike in GiftOpening and CuttingCake. Under
            // each one, Pet i has Tail i as child 0 and Head i as child 1, and the head's children
            // are the eyes, the nose and the mouth, in that order.
            backgrounds[i - 1] = Sprite("bg" + i, 0, 0, null, 12, 7);
            GameObject pet = Sprite("Pet" + i, 0, -1, backgrounds[i - 1], 2, 3, 1);
            pet.AddComponent<Animator>();
            Sprite("Tail" + i, 1, 0, pet);
            GameObject head = Sprite("Head" + i, 0, 1.5f, pet);
            foreach (string part in new[] { "LeftEye", "RightEye", "Nose", "Mouth" }) Sprite(part + i, 0, 0, head, 0.3f, 0.3f, 2);
        }
        dress.bg1 = backgrounds[0];
        dress.bg2 = backgrounds[1];
        dress.bg3 = backgrounds[2];
        dress.bg4 = backgrounds[3];
        dress.Clothes = Obj("Clothes");
        // The seven garments are transparent placeholders under Clothes, in this child order.
        foreach (string garment in new[] { "trouser", "shirt", "Cap", "Glasses", "RightShoe", "LeftShoe", "Scarfed" }) Sprite(garment, 0, 0, dress.Clothes, 1, 1, 3, 0);
        dress.Grid1 = Obj("Grid1");
        string[] items = { "Trouser", "Shirt", "CapItem", "GlassesItem", "Shoe", "Scarf" };
        // Six item rows, each calling Toping, with only the first row shown; tab i + 1 sits at y 3
        // - i and calls DecorSelection with 1 to 6.
        for (int i = 0; i < 6; i++)
        {
            GameObject group = Obj(items[i] + "s", 0, 0, dress.Grid1);
            Items(items[i], 3, group, dress.Toping);
            if (i > 0) Inactive(group);
            int category = i + 1;
            Button(items[i] + "Tab", -6, 3 - i, null, () => dress.DecorSelection(category));
        }
        dress.NextButton = Inactive(Button("Next", 6, -3, null, dress.NextBtn));
        dress.Mouthexpression = Sprites("Mouth", 4);
        Sounds("Front1");
        Particles("Pr1");
    }

    static void GiftPackingScene()
    {
        GiftPackingMiniGame gifts = Obj("bg").AddComponent<GiftPackingMiniGame>();
        gifts.Gifts = Enumerable.Range(1, 3).Select(i =>
        {
            // The three gifts, tagged Gifts, all start at (8, -2).
            GameObject gift = Sprite("Gift" + i, 8, -2, null, 1, 1, 8);
            gift.tag = "Gifts";
            return gift;
        }).ToList();
        gifts.Grid = Obj("Grid", -542, 0);
        // These rows pass first = 0, so Paper1 calls ButtonOfcover(0) and Paper3 calls
        // ButtonOfcover(2); all three rows start hidden.
        Items("Paper", 3, Inactive(Obj("Papers", 0, 0, gifts.Grid)), gifts.ButtonOfcover, 0);
        Items("RibbonItem", 3, Inactive(Obj("Ribbons", 0, 0, gifts.Grid)), gifts.RibbonSelectionBtn, 0);
        Items("CardItem", 3, Inactive(Obj("Cards", 0, 0, gifts.Grid)), gifts.CardSelectionBtn, 0);
        gifts.top = Sprite("top", -0.09f, 1.3f, null, 2, 1, 6);
        gifts.bottom = Sprite("bottom", -0.09f, -1.2f, null, 2, 1, 6);
        gifts.Right = Sprite("Right", 1.4f, 0.06f, null, 1, 2, 6);
        gifts.left = Sprite("left", -1.6f, 0.06f, null, 1, 2, 6);
        gifts.Next = Inactive(Button("Next", 6, -3, null, gifts.NextBtnCalling));
        gifts.Ribbon = Inactive(Sprite("Ribbon", -0.09f, 0.06f, null, 1, 1, 11));
        gifts.Card = Inactive(Sprite("Card", 2, 2, null, 1, 1, 11));
        gifts.BoxCover = Sprite("BoxCover", -0.08f, 6, null, 3, 3, 5);
        gifts.LeftCoverSprite = Sprites("LeftCover", 3);
        gifts.RightCoverSprite = Sprites("RightCover", 3);
        gifts.TopCoverSprite = Sprites("TopCover", 3);
        gifts.BottomCoverSprite = Sprites("BottomCover", 3);
        gifts.RibbonList = Sprites("Ribbon", 3);
        gifts.CardList = Sprites("Card", 3);
        Hints(4, 0);
        Sounds("pageturn");
        Obj("Swipe").AddComponent<Swipe>();
    }

    /// <summary>Ar1..ArN, each with its hint sprite as child 0.</summary>
    static void Hints(int count, float alpha)
    {
        // Ar i sits at x = 2i - 5, that is -3, -1, 1 and 3, at y 3, with its hint sprite as its
        // only child.
        for (int i = 1; i <= count; i++) Sprite("Hint" + i, 0, 0, Obj("Ar" + i, i * 2 - 5, 3), 0.5f, 0.5f, 12, alpha);
    }

    static void BearCakeEatingScene()
    {
        BearCakeEating game = Obj("bg").AddComponent<BearCakeEating>();
        // The bar starts at zero height.
        game.FillingBar = Sprite("FillingBar", -6, -3, null, 0.5f, 0, 5);
        // Three eatable cakes and one Dirty item, named by tag and index: EatAbleCake0 to
        // EatAbleCake2 and Dirty3.
        string[] tags = { "EatAbleCake", "EatAbleCake", "EatAbleCake", "Dirty" };
        game.Objs = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject cake = Sprite(tags[i] + i, 0, 0, null, 0.8f, 0.8f, 4);
            cake.tag = tags[i];
            cake.AddComponent<BoxCollider2D>();
            cake.AddComponent<GenerateCake>();
            return Engine.Prefab(cake);
        }).ToList();
        game.point = Obj("point", 0, 5);
        game.Next = Inactive(Button("Next", 6, -3, null, game.NextBtn));
        game.PopUp = Inactive(Sprite("PopUp", 0, 0, null, 6, 4, 30));
        GameObject bear = Sprite("Bear", 0, -1.5f, null, 2, 2, 2);
        Drag2 drag = bear.AddComponent<Drag2>();
        // The mouth is a child of the bear with Colider1 and a trigger collider that starts
        // disabled; BearMouth0 and BearMouth1 are the mouth sprites.
        drag.mouth = Sprite("mouth", 0, 0.6f, bear, 1, 0.5f, 3);
        With<BoxCollider2D>(drag.mouth, c => { c.isTrigger = true; c.enabled = false; });
        drag.mouth.AddComponent<Colider1>();
        drag.changeMouth = Sprites("BearMouth", 2);
        Sounds("Click", "Eating", "Front2");
        Particles("Prt");
    }

    /// <summary>A pet laid out as the outfit scripts reach it: 0 body (its child 1 the head with glasses
    /// at 0 and cap at 5, children 2 and 3 the cream marks), 1 pants, 2 shirt, 3 and 4 shoes, 5 scarf.</summary>
    static GameObject Animal(string name, float x, float y, GameObject parent)
    {
        GameObject animal = Obj(name, x, y, parent);
        GameObject body = Sprite(name + "Body", 0, 0, animal, 1.5f, 2, 1);
        Sprite(name + "Tail", 1, 0, body);
        GameObject head = Sprite(name + "Head", 0, 1.5f, body, 1.5f, 1.5f, 2);
        foreach (string part in new[] { "Glasses", "LeftEye", "RightEye", "Nose", "Ears", "Cap" }) Sprite(name + part, 0, 0, head, 0.5f, 0.5f, 3);
        Sprite(name + "Cream1", -0.3f, 0.5f, body, 0.4f, 0.4f, 4);
        Sprite(name + "Cream2", 0.3f, 0.5f, body, 0.4f, 0.4f, 4);
        foreach (string part in new[] { "Pants", "Shirt", "RightShoe", "LeftShoe", "Scarf" }) Sprite(name + part, 0, 0, animal, 1, 1, 3);
        return animal;
    }

    static void CuttingCakeScene()
    {
        // CuttingCake and the disabled SpriteSlicer2DDemoManager go on the camera that Add built.
        GameObject camera = GameObject.Find("Main Camera");
        CuttingCake cut = camera.AddComponent<CuttingCake>();
        With<SpriteSlicer2DDemoManager>(camera, s => s.enabled = false);
        cut.bg1 = Inactive(Sprite("bg1", 0, 0, null, 12, 7));
        cut.bg2 = Inactive(Sprite("bg2", 0, 0, null, 12, 7));
        cut.bg3 = Inactive(Sprite("bg3", 0, 0, null, 12, 7));
        cut.bg4 = Inactive(Sprite("bg4", 0, 0, null, 12, 7));
        // Animal1 to Animal3 sit at x -6, -3 and 0; they must exist before Animal1Head is looked
        // up below.
        for (int i = 1; i <= 3; i++) Animal("Animal" + i, i * 3 - 9, 0, null);
        GameObject mouth = Obj("Mouth", 0, -0.5f, GameObject.Find("Animal1Head"));
        With<BoxCollider2D>(mouth, c => c.isTrigger = true);
        With<Animator>(mouth, a => a.enabled = false);
        mouth.AddComponent<Colider1>();
        // The splash is a transparent child of the mouth, tagged splas, with its trigger collider
        // off.
        GameObject splash = Sprite("splash", 0, 0, mouth, 1, 1, 5, 0);
        splash.tag = "splas";
        With<BoxCollider2D>(splash, c => { c.isTrigger = true; c.enabled = false; });
        GameObject plate = Sprite("Plate", 2, -2.5f, null, 3, 0.5f, 1);
        // The three layers stack on the plate at local y 0, 0.5 and 1, each tagged CakeEat with a
        // weightless Rigidbody2D and a box collider.
        GameObject[] layers = new[] { "CakeBottom", "CakeMid", "CakeTop" }.Select((n, i) =>
        {
            GameObject layer = Sprite(n, 0, i * 0.5f, plate, 2, 0.5f, 3);
            layer.tag = "CakeEat";
            With<Rigidbody2D>(layer, r => r.gravityScale = 0);
            layer.AddComponent<BoxCollider2D>();
            return layer;
        }).ToArray();
        cut.CakeBottom = layers[0];
        cut.CakeMid = layers[1];
        cut.CakeTop = layers[2];
        // Candy1 to Candy9 run from x 1.2 to 2.8 in steps of 0.2.
        GameObject[] candies = Enumerable.Range(1, 9).Select(i => Sprite("Candy" + i, i * 0.2f + 1, -0.8f, null, 0.2f, 0.2f, 4)).ToArray();
        cut.candies1 = candies[0];
        cut.candies2 = candies[1];
        cut.candies3 = candies[2];
        cut.candies4 = candies[3];
        cut.candies5 = candies[4];
        cut.candies6 = candies[5];
        cut.candies7 = candies[6];
        cut.candies8 = candies[7];
        cut.candies9 = candies[8];
        cut.pentList = Sprites("Pants", 4);
        cut.shirtList = Sprites("Shirt", 4);
        cut.GlassesList = Sprites("Glasses", 4);
        cut.ScarfList = Sprites("Scarf", 4);
        cut.shoeList = Sprites("Shoe", 4);
        cut.CapList = Sprites("Cap", 4);
        cut.CakeTopList = Sprites("Top", 4);
        cut.CakeMidList = Sprites("Middle", 4);
        cut.CakeBottomList = Sprites("Base", 4);
        cut.CandyList = Sprites("Candy", 4);
        // cr1 holds five cream sprites, Cream0 to Cream4; the other lists hold four each.
        cut.cr1 = Sprites("Cream", 5);
        // The knife's Drag is given the camera and the plate; the towel's Drag is not, and the
        // towel starts at zero scale.
        Drag knife = Sprite("knife", 5, -2, null, 0.5f, 1.5f, 5).AddComponent<Drag>();
        knife.Cam = camera;
        knife.Plate = plate;
        GameObject towel = Sprite("towel", -5, -3, null, 1, 1, 22);
        towel.transform.localScale = Vector3.zero;
        towel.AddComponent<Drag>();
        towel.AddComponent<Colider1>();
        Hints(4, 1);
        // Hints(4, 1) makes all the hints opaque; Hint1 alone is then set transparent.
        GameObject.Find("Hint1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        cut.NextBtn = Inactive(Button("NextBtn", 6, -3, null, cut.NextBtnCalling));
        GameObject balloon = Sprite("Balloon", -6, 3, null, 0.8f, 1.2f, 6);
        balloon.AddComponent<PolygonCollider2D>();
        balloon.AddComponent<GeneratingBalons>();
        Sounds("Front7", "ExpSound");
        Particles("Pr3", "Explosion");
    }

    static void GiftOpeningScene()
    {
        colider0 gifts = Obj("GiftScene").AddComponent<colider0>();
        // Each background holds an Animal, laid out as Animal describes, and is hidden once built,
        // so all four start inactive.
        GameObject[] backgrounds = Enumerable.Range(1, 4).Select(i =>
        {
            GameObject bg = Sprite("bg" + i, 0, 0, null, 12, 7);
            Animal("Animal" + i, -5, 1, bg);
            return Inactive(bg);
        }).ToArray();
        gifts.bg1 = backgrounds[0];
        gifts.bg2 = backgrounds[1];
        gifts.bg3 = backgrounds[2];
        gifts.bg4 = backgrounds[3];
        // Box i sits at x 4i - 8 with Gift i, Bow i and Lid i as children 0, 1 and 2; each gift's
        // collider and Animator start off.
        GameObject[] boxes = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject box = Sprite("Box" + i, i * 4 - 8, -1, null, 2, 2, 2);
            box.AddComponent<BoxCollider2D>();
            GameObject gift = Sprite("Gift" + i, 0, 0, box, 1, 1, 3);
            With<BoxCollider2D>(gift, c => c.enabled = false);
            With<Animator>(gift, a => a.enabled = false);
            Sprite("Bow" + i, 0, 1, box, 0.5f, 0.5f, 5);
            Sprite("Lid" + i, 0, 1.1f, box, 2.2f, 0.5f, 4);
            return box;
        }).ToArray();
        gifts.Box1 = boxes[0];
        gifts.Box2 = Inactive(boxes[1]);
        gifts.Box3 = Inactive(boxes[2]);
        // Gift2 and Gift3 sit under boxes that are now inactive; these lookups use Engine.Find
        // rather than GameObject.Find, which in Unity skips inactive objects.
        gifts.Gift1 = Engine.Find("Gift1");
        gifts.Gift2 = Engine.Find("Gift2");
        gifts.Gift3 = Engine.Find("Gift3");
        foreach (string part in new[] { "Gift3Ribbon", "Gift3Card", "Gift3Open", "Gift3Star", "Gift3Closed" })
            Sprite(part, 0, 0, gifts.Gift3, 1, 1, 4, part == "Gift3Open" ? 0 : 1);
        // The carton under Gift3 starts with its collider off.
        gifts.carton = Sprite("carton", 0, -0.8f, gifts.Gift3, 1, 1, 2);
        With<BoxCollider2D>(gifts.carton, c => c.enabled = false);
        gifts.Arrow = Obj("Arrow");
        Sprite("ArrowSprite", 0, 0, gifts.Arrow, 0.5f, 0.5f, 10);
        gifts.Next = Inactive(Button("Next", 6, -3, null, gifts.NextBtnCalling));
        gifts.Home = Inactive(Button("Home", -6, -3, null, gifts.HomeCalling));
        gifts.Rate = Inactive(Button("Rate", 0, -3, null, gifts.RateusCalling));
        gifts.pentList = Sprites("Pants", 4);
        gifts.shirtList = Sprites("Shirt", 4);
        gifts.GlassesList = Sprites("Glasses", 4);
        gifts.ScarfList = Sprites("Scarf", 4);
        gifts.shoeList = Sprites("Shoe", 4);
        gifts.CapList = Sprites("Cap", 4);
        Sounds("btn");
        Particles("Pr3", "part", "Rain1", "Rain2");
    }

    static void BalloonsScene()
    {
        BallonMiniGame game = Obj("bg").AddComponent<BallonMiniGame>();
        game.FillingBar = Sprite("FillingBar", -6, -3, null, 0.5f, 0, 5);
        // point at y -6 is the spawn height; BallonMiniGame moves each spawn to a random x.
        game.point = Obj("point", 0, -6);
        // Balloon1 and Balloon2 are Untagged, and DirtyBalloon is tagged Dirty.
        string[] tags = { "Untagged", "Untagged", "Dirty" };
        game.Objs = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject balloon = Sprite(i == 2 ? "DirtyBalloon" : "Balloon" + (i + 1), 0, 0, null, 0.8f, 1.2f, 4);
            balloon.tag = tags[i];
            balloon.AddComponent<PolygonCollider2D>();
            balloon.AddComponent<GeneratingBalons>();
            return Engine.Prefab(balloon);
        }).ToList();
        game.Next = Inactive(Button("Next", 6, -3, null, game.NextBtn));
        Sounds("ExpSound");
        Particles("Explosion");
    }
}

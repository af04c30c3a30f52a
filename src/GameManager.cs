/*
 * Holds game state shared across scenes in one lazily created plain C# object, reachable only
 * through Instance because the constructor is private. Scene scripts read and write its fields
 * directly, and they also save the pet, level and clothing choices to PlayerPrefs and restore them
 * from there.
 */
using UnityEngine;
using DG.Tweening;



public class GameManager
{
    private static GameManager instance;
    public int ManagerCandles;
    public int ManagerProps;
    public int i_SelectedSticker;
    public int i_SelectedAddon;
    public int i_SelectedLight;
    public int i_SelectedSmiley; 
    public int i_SelectedBg;
    public bool b_ExitDialogEnable;
    public float f_StickerX;
    public float f_StickerY;
    public float f_SmileyX;
    public float f_SmileyY;
    public float f_AddonX;
    public float f_AddonY;
    public float f_SoapDummyValue;
    public float f_ShowerDummyValue;
   
    public Vector3 v_LastPosition   = Vector3.zero;
    public Vector3 v_CurrentPosition= Vector3.zero;
    public int   i_TruckNo          = 1;
    public int   i_TruckColorNo     = 3;
    public int   i_SelectedCar     = 1;
    public int   i_SelectedColor   = 1;
    public int   i_SelectedTyre    = 1;
    public string s_DialogObjectName= string.Empty;
    /// <summary>
    /// Picks the scene SelectionEvent loads; only 1 to 5 lead anywhere, and buttonChoice overwrites
    /// the initial 17 before any load.
    /// </summary>
    public int lv=17;
    public int SlotSlection=1;
    public string TagToBeTransfer = string.Empty;
    public int counter;
    public int Coins;
    public int hatcount;
    public int Clawcount;
    public int ManagerMidLayer=1;
    public int ManagerBaseLayer=2;
    public int ManagerTopLayer=3;
    public int ManagerCandies = 2;
    /// <summary>
    /// Chooses which of four pet backgrounds PetDresUp shows, 1 to 4.
    /// </summary>
    public int ManagerPetSelection = 4;
    public int SlotActivity;
    public int count;
    public bool endingofitmes; 
    /// <summary>
    /// The six clothing fields stay 0 until an item is picked; PetDresUp needs all six above 0 to
    /// show its next button.
    /// </summary>
    public int ManagerPent;
    public int ManagerShirt;
    public int ManagerGlasses;
    public int ManagerShoe;
    public int ManagerCap;
    public int ManagerScarf;
    public bool p1 = false;
    public bool LevelFail=false;
    GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}

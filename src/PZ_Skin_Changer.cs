/*
 * Puts on this object's SpriteRenderer the sprite, from the player's chosen skin, whose name
 * matches this object's name. The sprites load from a Resources folder named by the
 * "PlayerSettings_ChosenArmor_Skin" preference. Any "_Player_Zombie" part of the object's name is
 * removed for good before the match.
 */
using UnityEngine;

public class PZ_Skin_Changer : MonoBehaviour
{
    public static PZ_Skin_Changer Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }

    void Update()
    {
    
    }

    public void ChangerSpriteToCurrentSkin()
    {
        Object[] holderSprite;
        Sprite[] allSprites;
        string[] names;

        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/" + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Skin"), typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];

        for (int i = 0; i < holderSprite.Length; i++)
        {
            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }

        if (this.gameObject.name.Contains("_Player_Zombie"))
        {
            this.gameObject.name = this.gameObject.name.Replace("_Player_Zombie", string.Empty);
        }
        // The skin folder must hold a sprite whose name equals the stripped object name; otherwise
        // IndexOf returns -1 and the array lookup throws.
        this.gameObject.GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, this.gameObject.name)];

    }
}

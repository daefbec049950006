/*
 * Single persistent holder of the selected skin and of per-skin PlayerPrefs data. The key
 * "skins_unlocked_" plus the enum name holds 42 once a skin is unlocked, and "skins_value_" plus
 * the name holds a card count capped at 10. Awake keeps the first instance across scene loads and
 * destroys later copies before they subscribe or read prefs. UnlockThisSkins, LootCard and
 * BuyCardsShop raise the static OnValueChange so listeners such as SkinsSliderScript redraw;
 * SelectSkin does not raise it.
 */
using System;
using UnityEngine;

public class SkinsSettingsScript : MonoBehaviour
{
    public delegate void RefreshValue();
    public static event RefreshValue OnValueChange;

    /// <summary>
    /// Member names end up in PlayerPrefs keys and in the skins_selected string, so renaming a
    /// member loses its saved data.
    /// </summary>
    public enum Skins
    {
		Render_Base_Skin = 0, 
		Render_Beer_Helmet = 1,
		Render_Bonnet = 2,
		Render_Conquistadore = 3,
		Render_Crown = 4,
		Render_Eyes = 5,
		Render_Helmet = 6,
		Render_Hermes_Helmet = 7,
		Render_Hermit_Crab_Helmet = 8,
		Render_Inca = 9,
		Render_Indian = 10,
		Render_Indiana_Jones = 11,
		Render_Indigene = 12, 
		Render_Jack_Sparrow = 13,
		Render_Lil_Kraken = 14,
		Render_One_Piece = 15,
		Render_Pirate = 16,
		Render_Skull = 17,
		Render_Tropical_Forest = 18,
		Render_Unicorn = 19,
		Render_Zombi = 20, 

		/// <summary>
		/// Not a skin; its value is 21, the count of the members above.
		/// </summary>
		SIZE_ENUM
    }

    public Skins skinsSelected;

    /// <summary>
    /// Static, so it is shared by every instance and stays set for the rest of the run.
    /// </summary>
    private static bool exist;

    void Awake()
    {
        

        
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(this);
        }
        else
        {
            // The return keeps a duplicate from adding a handler or overwriting skinsSelected.
            DestroyImmediate(gameObject); return;
        }

        // With this empty handler the event is never null, so the OnValueChange() calls below do
        // not throw even when no other listener is attached.
        OnValueChange += NoNull;
		
		PlayerPrefs.SetInt("skins_unlocked_" + Skins.Render_Base_Skin, 42);

		// Enum.Parse throws if the saved text is not a Skins name; on first run the default
		// Render_Base_Skin is used.
		skinsSelected = (Skins)Enum.Parse(typeof(Skins), PlayerPrefs.GetString("skins_selected", "Render_Base_Skin"));
        
	}
	
	void Start ()
    {

    }

    void NoNull()
    { 
    }

    //Return the stars according to Skins (enum)
    public int SkinsToStars(Skins tmpSkins)
	{
		// Every skin falls into one of three tiers of 0 to 2 stars; for example, Render_Unicorn
		// gives 2. Only SIZE_ENUM, or a cast value outside the enum, reaches the warning and
		// returns 0.
		if (tmpSkins == Skins.Render_Base_Skin || tmpSkins == Skins.Render_Bonnet || tmpSkins == Skins.Render_Hermit_Crab_Helmet
			|| tmpSkins == Skins.Render_Indiana_Jones || tmpSkins == Skins.Render_Jack_Sparrow || tmpSkins == Skins.Render_One_Piece)
		{
			return 0;
		}
		else if (tmpSkins == Skins.Render_Beer_Helmet || tmpSkins == Skins.Render_Conquistadore || tmpSkins == Skins.Render_Indian
			|| tmpSkins == Skins.Render_Lil_Kraken || tmpSkins == Skins.Render_Pirate || tmpSkins == Skins.Render_Skull || tmpSkins == Skins.Render_Zombi
			|| tmpSkins == Skins.Render_Eyes || tmpSkins == Skins.Render_Tropical_Forest)
		{
			return 1;
		}
		else if (tmpSkins == Skins.Render_Crown || tmpSkins == Skins.Render_Helmet || tmpSkins == Skins.Render_Hermes_Helmet ||
			tmpSkins == Skins.Render_Inca || tmpSkins == Skins.Render_Indigene || tmpSkins == Skins.Render_Unicorn)
		{
			return 2;
		}
		print("WARNING : skinstostars missing");
		return 0;
	}

	public void SelectSkin(Skins tmpSkins)
	{
		skinsSelected = tmpSkins;
		PlayerPrefs.SetString("skins_selected", tmpSkins.ToString());
	}

	public int GetValueSkins(Skins tmpSkins)
    {
        return PlayerPrefs.GetInt("skins_value_" + tmpSkins, 0);
    }

    public bool UnlockedSkins(Skins tmpSkins)
    {
        // Only the exact value 42 counts as unlocked; a missing key reads as 0.
        if(PlayerPrefs.GetInt("skins_unlocked_"+tmpSkins, 0) == 42)
        {

            return true;
        }
        return false;
    }

    public void UnlockThisSkins(Skins tmpSkins)
    {
        PlayerPrefs.SetInt("skins_unlocked_" + tmpSkins, 42);
        OnValueChange();
    }

    public void LootCard(Skins tmpCard, int quantity)
    {

        int myCard = PlayerPrefs.GetInt("skins_value_"+tmpCard, 0);
        // The total is clamped to 10, so holding 8 and looting 5 stores 10.
        int newCard = myCard + quantity;
        if (newCard > 10)
            newCard = 10;

        PlayerPrefs.SetInt("skins_value_" + tmpCard, newCard);
        OnValueChange(); //Envoie un signal a touts les scripts qui sont en écoute sur ce signal pour spdater leur affichage
    }

    //Real buy but I let this name because of Loot Card
    public void BuyCardsShop(OneCardScript.card tmpCard, int quantity)
    {

        // The key uses the OneCardScript.card name, so it shares its counter with the Skins member
        // of the same name.
        int myCard = PlayerPrefs.GetInt("skins_value_" + tmpCard, 0);
        int newCard = myCard + quantity;
        if (newCard > 10)
            newCard = 10;

        PlayerPrefs.SetInt("skins_value_" + tmpCard, newCard);
        OnValueChange(); //Envoie un signal a touts les scripts qui sont en écoute sur ce signal pour spdater leur affichage
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of the daily card shop.
/// </summary>
public class OneCardScript : MonoBehaviour
{
	/// <summary>
	/// Values 3 to 22 are the buyable skins, named as in SkinsSettingsScript.Skins.
	/// </summary>
	public enum card
	{
		fly,
		tnt,
		nitro,
		Render_Beer_Helmet,
		Render_Bonnet,
		Render_Conquistadore,
		Render_Crown,
		Render_Eyes,
		Render_Helmet,
		Render_Hermes_Helmet,
		Render_Hermit_Crab_Helmet,
		Render_Inca,
		Render_Indian,
		Render_Indiana_Jones,
		Render_Indigene,
		Render_Jack_Sparrow,
		Render_Lil_Kraken,
		Render_One_Piece,
		Render_Pirate,
		Render_Skull,
		Render_Tropical_Forest,
		Render_Unicorn,
		Render_Zombi,
		Render_Base_Skin,
		shield,
		sleep,
		speed
	}

	public Text cardName;
	public card myCard;

	public void ResetCard(card newCard)
	{
		SameCard(newCard);
	}

	public void SameCard(card savedCard)
	{
		myCard = savedCard;
		cardName.text = savedCard.ToString();
	}
}

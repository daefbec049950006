/*
 * Dresses the player model for one skin by switching hat and eye objects on and swapping the body
 * material. Awake finds the SkinsSettings object, and Start calls LoadSkin, which passes the
 * stored selection to Refresh. Refresh only turns pieces on, apart from normalHat and normalEyes.
 * Switching skin at run time therefore needs HideOldSkins first, which restores the base eyes and
 * material and hides every head piece; otherwise the previous skin's pieces stay visible.
 */
using UnityEngine;

public class SkinsPlayerScript : MonoBehaviour
{
	public SkinsSettingsScript.Skins debug;

	/// <summary>
	/// GameObject.Find returns null when no object named SkinsSettings exists, and the GetComponent
	/// call then throws.
	/// </summary>
	SkinsSettingsScript skinsSettings;

	/// <summary>
	/// One object per head-piece skin; Refresh enables at most the one matching the given skin.
	/// </summary>
	public GameObject normalHat;
	public GameObject indian;
	public GameObject crown;
	public GameObject beer;
	public GameObject bonnet;
	public GameObject conquistador;
	public GameObject akuMask;
	public GameObject helmetdark;
	public GameObject hermes;
	public GameObject bernard;
	public GameObject inca;
	public GameObject indiana;
	public GameObject bowlcut;
	public GameObject jackSparrow;
	public GameObject lilKraken;
	public GameObject strawhat;
	public GameObject pirateHat;
	public GameObject skull;
	public GameObject unicorn;

	/// <summary>
	/// normalEyes is the default; the Eyes, Zombi, Helmet and Unicorn skins hide it in favour of
	/// another set.
	/// </summary>
	public GameObject normalEyes;
	public GameObject unicornEyes;
	public GameObject zombiEyes;
	public GameObject onlyEyes;


	public SkinnedMeshRenderer bodyRenderer;

	public Material materialBase;
	public Material materialUnicorn;
	public Material materialDarkHelmet;
	public Material materialZombi;

	void Awake ()
	{
		skinsSettings = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
	}
	
	void Start ()
	{
		LoadSkin();
	}
	
	void Update ()
	{

	}

	/// <summary>
	/// Returns to the base look: normal eyes, materialBase, and all nineteen head objects turned
	/// off.
	/// </summary>
	public void HideOldSkins()
	{
		normalEyes.SetActive(true);
		unicornEyes.SetActive(false);
		zombiEyes.SetActive(false);
		onlyEyes.SetActive(false);
		bodyRenderer.material = materialBase;

		normalHat.SetActive(false);
		indian.SetActive(false);
		crown.SetActive(false);
		beer.SetActive(false);
		bonnet.SetActive(false);
		conquistador.SetActive(false);
		akuMask.SetActive(false);
		helmetdark.SetActive(false);
		hermes.SetActive(false);
		bernard.SetActive(false);
		inca.SetActive(false);
		indiana.SetActive(false);
		bowlcut.SetActive(false);
		jackSparrow.SetActive(false);
		lilKraken.SetActive(false);
		strawhat.SetActive(false);
		pirateHat.SetActive(false);
		skull.SetActive(false);
		unicorn.SetActive(false);
	}

	public void LoadSkin()
	{
		Refresh(skinsSettings.skinsSelected);
	}

	/// <summary>
	/// Each test is independent and at most one matches. For example, Render_Helmet turns
	/// helmetdark and onlyEyes on, turns normalEyes off and sets materialDarkHelmet. Every Skins
	/// member except SIZE_ENUM has a block; SIZE_ENUM only turns normalHat off.
	/// </summary>
	public void Refresh(SkinsSettingsScript.Skins skin)
	{
		// Turned off first, so every skin except Render_Base_Skin shows without the default hat.
		normalHat.SetActive(false);
		if (skin == SkinsSettingsScript.Skins.Render_Base_Skin)
		{
			normalHat.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Hermes_Helmet)
		{
			hermes.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Hermit_Crab_Helmet)
		{
			bernard.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Inca)
		{
			inca.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Indiana_Jones)
		{
			indiana.SetActive(true);
		}

		// The Render_Indigene skin uses the bowlcut object.
		if (skin == SkinsSettingsScript.Skins.Render_Indigene)
		{
			bowlcut.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Jack_Sparrow)
		{
			jackSparrow.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Lil_Kraken)
		{
			lilKraken.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_One_Piece)
		{
			strawhat.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Pirate)
		{
			pirateHat.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Skull)
		{
			skull.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Indian)
		{
			indian.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Crown)
		{
			crown.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Beer_Helmet)
		{
			beer.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Conquistadore)
		{
			conquistador.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Bonnet)
		{
			bonnet.SetActive(true);
		}

		// The Render_Tropical_Forest skin uses the akuMask object.
		if (skin == SkinsSettingsScript.Skins.Render_Tropical_Forest)
		{
			akuMask.SetActive(true);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Eyes)
		{
			onlyEyes.SetActive(true);
			normalEyes.SetActive(false);
		}

		if (skin == SkinsSettingsScript.Skins.Render_Zombi)
		{
			normalEyes.SetActive(false);
			zombiEyes.SetActive(true);
			// Assigning through .material gives this renderer its own material instance.
			bodyRenderer.material = materialZombi;
		}

		if (skin == SkinsSettingsScript.Skins.Render_Helmet)
		{
			helmetdark.SetActive(true);
			normalEyes.SetActive(false);
			onlyEyes.SetActive(true);
			bodyRenderer.material = materialDarkHelmet;
		}

		if (skin == SkinsSettingsScript.Skins.Render_Unicorn)
		{
			bodyRenderer.material = materialUnicorn;
			unicorn.SetActive(true);
			normalEyes.SetActive(false);
			unicornEyes.SetActive(true);
		}
	}
}

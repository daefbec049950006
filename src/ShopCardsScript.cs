/*
 * Keeps a daily set of three shop cards in PlayerPrefs and pushes them to the three OneCardScript
 * entries in cardsScript. Awake loads the stored values through Reset. Start then rolls a fresh
 * set with NewCard only when card_a was never stored, and RefreshText sends the stored card names
 * to the card scripts. NewCard saves a deadline at the coming midnight, rolls each slot with
 * ResetCard and raises the shop and challenge notification flags. The deadline is written back as
 * DateTime binary text on pause and on quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Script attaché sur le panel des cartes
/// </summary>
public class ShopCardsScript : MonoBehaviour
{
	public Text timeShop;
	public Text timePromo;
	public GameObject notifShop;
	public GameObject notifChallenge;
	public OneCardScript[] cardsScript;

	/// <summary>
	/// Deadline of the current set; it holds DateTime's default value until a stored value or
	/// NewCard replaces it.
	/// </summary>
	private DateTime cardTime;

	private int card_a;
	private int card_b;
	private int card_c;

	//Enum
	private OneCardScript.card firstCard, secondCard, thirdCard;

	void Awake()
	{
		Reset();
	}

	/// <summary>
	/// Lit les PlayerPrefs et affiche les notifications
	/// </summary>
	private void Reset()
	{
		// -1 means no set has been rolled yet; Start tests card_a alone for that.
		card_a = PlayerPrefs.GetInt("card_a", -1);
		card_b = PlayerPrefs.GetInt("card_b", -1);
		card_c = PlayerPrefs.GetInt("card_c", -1);
		cardTime = ReadTimestamp("cardTime", cardTime);

		// The countdown shows the time left until midnight on the device clock, not a difference
		// taken from cardTime.
		RefreshTimer();

		if (PlayerPrefs.GetInt("notifShop", 0) == 1)
		{
			notifShop.SetActive(true);
		}
		if (PlayerPrefs.GetInt("notifChallenge", 0) == 1)
		{
			notifChallenge.SetActive(true);
		}
	}

	private void NewCard()
	{
		PlayerPrefs.DeleteKey("cardTime");
		PlayerPrefs.SetInt("newDayChallenge", 1);


		// At 14:20:30 this gives 9 h 39 min 30 s, so cardTime lands on 00:00:00 of the next day,
		// ignoring fractions of a second.
		int heures = (24 - System.DateTime.Now.Hour) - 1;
		int minutes = (60 - System.DateTime.Now.Minute) - 1;
		int secondes = 60 - System.DateTime.Now.Second;
		cardTime = System.DateTime.Now.Add(new TimeSpan(heures, minutes, secondes));
		
		WriteTimestamp("cardTime", cardTime);

		PlayerPrefs.SetInt("card_a", UnityEngine.Random.Range(0, 100));
		PlayerPrefs.SetInt("card_b", UnityEngine.Random.Range(0, 100));
		PlayerPrefs.SetInt("card_c", UnityEngine.Random.Range(0, 100));

		card_a = PlayerPrefs.GetInt("card_a", -1);

		card_b = PlayerPrefs.GetInt("card_b", -1);

		card_c = PlayerPrefs.GetInt("card_c", -1);

		// Slots must be rolled in this order: slot 1 is compared with firstCard, which slot 0
		// sets, and slot 2 with secondCard.
		ResetCard(0);
		ResetCard(1);
		ResetCard(2);

		PlayerPrefs.SetInt("notifShop", 1);
		notifShop.SetActive(true);
		PlayerPrefs.SetInt("notifChallenge", 1);
		notifChallenge.SetActive(true);
	}
	private void Start()
	{
		// Start runs after Awake, so card_a already holds the stored value here.
		if(card_a == -1)
		{
			NewCard();
		}
		RefreshText();
	}

	private void RefreshTimer()
	{
		int heures = (24 - System.DateTime.Now.Hour) - 1;
		int minutes = (60 - System.DateTime.Now.Minute) - 1;
		int secondes = 60 - System.DateTime.Now.Second;
		timeShop.text = string.Format("{0:00}:{1:00}:{2:00}", heures, minutes, secondes);
	}

	private void OnApplicationPause(bool paused)
	{
		// On resume, Reset reloads the cards, deadline and notification flags from PlayerPrefs.
		if (paused)
		{
			WriteTimestamp("cardTime", cardTime);
		}
		else
		{
			Reset();
			RefreshTimer();
		}
	}

	private void OnApplicationQuit()
	{
		WriteTimestamp("cardTime", cardTime);
	}
	public void RefreshText()
	{
		SameCard();
	}

	public void RefreshPromo()
	{
	}

	private OneCardScript.card ReturnSkins()
	{
		// Random.Range with int arguments excludes the upper bound, so the cast value runs from 3
		// to 22.
		return (OneCardScript.card)UnityEngine.Random.Range(3, 23);
	}

	/// <summary>
	/// Picks a card for slot pos, stores its name and hands it to cardsScript[pos]. Slot 0 takes
	/// any value from ReturnSkins, and slot 1 rerolls by recursion until it differs from firstCard.
	/// Slot 2 draws rand_c: 10 gives shield, 45 gives sleep and 80 gives speed, for 30/30/40
	/// percent.
	/// </summary>
	private void ResetCard(int pos)
	{

		OneCardScript.card typeTmp = OneCardScript.card.Render_Base_Skin;
		if (pos == 0)
		{
			int rand_a = UnityEngine.Random.Range(0, 100);
			typeTmp = ReturnSkins();
			firstCard = typeTmp;
		}
		if (pos == 1)
		{
			int rand_b = UnityEngine.Random.Range(0, 100);
			typeTmp = ReturnSkins();
			secondCard = typeTmp;

			if (secondCard == firstCard)
			{
				// The recursive call already saves and applies the card, so this call returns
				// without doing it again.
				ResetCard(1);
				return;
			}
			PlayerPrefs.SetString("secondCard", secondCard.ToString());
		}

		if (pos == 2)
		{
			int rand_c = UnityEngine.Random.Range(0, 100);

			if (rand_c < 30)
			{
				typeTmp = OneCardScript.card.shield;
			}
			else if (rand_c < 60)
			{
				typeTmp = OneCardScript.card.sleep;
			}
			else
			{
				typeTmp = OneCardScript.card.speed;
			}
			thirdCard = typeTmp;

			if (thirdCard == secondCard)
			{
				ResetCard(2);
				return;
			}
			PlayerPrefs.SetString("thirdCard", thirdCard.ToString());
		}
		// This runs for every slot, so firstCard is stored again even when only a later slot is
		// rolled.
		PlayerPrefs.SetString("firstCard", firstCard.ToString());
		cardsScript[pos].ResetCard(typeTmp);
	}

	
	private void SameCard()
	{
		// Missing keys fall back to the name fly; Enum.Parse throws if a stored name is not a
		// member of the card enum.
		string firstCard = PlayerPrefs.GetString("firstCard", "fly");
		string secondCard = PlayerPrefs.GetString("secondCard", "fly");
		string thirdCard = PlayerPrefs.GetString("thirdCard", "fly");

		cardsScript[0].SameCard(StringToCard(firstCard));
		cardsScript[1].SameCard(StringToCard(secondCard));
		cardsScript[2].SameCard(StringToCard(thirdCard));
	}

	/// <summary>
	/// Clears only the shop flag; the challenge flag stays set.
	/// </summary>
	public void StopNotif()
	{
		PlayerPrefs.SetInt("notifShop", 0);
		notifShop.SetActive(false);
		RefreshText();
	}

	void FixedUpdate()
	{
		RefreshPromo();
	}

	private DateTime ReadTimestamp(string key, DateTime defaultValue)
	{
		// A missing key reads as "0" and returns defaultValue; text that is not a number makes
		// Convert.ToInt64 throw.
		long temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (temp == 0)
		{
			return defaultValue;
		}
		return DateTime.FromBinary(temp);
	}

	private void WriteTimestamp(string key, DateTime time)
	{
		// ToBinary keeps the DateTimeKind, so FromBinary in ReadTimestamp gets back the same
		// instant.
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}

	private OneCardScript.card StringToCard(string str)
	{
		return (OneCardScript.card)Enum.Parse(typeof(OneCardScript.card), str);
	}
}

/*
 * Holds per-level stat tables for the fly, tnt and nitro bonuses. It turns the player's bonus
 * levels, read from GameSettingsScript, into prices, running totals and next-level gains. Awake
 * keeps one persistent instance, finds the GameSettings object and fills each table with maxLevel
 * entries. Current speed and duration sum the entries up to the current level. Next values read
 * the single entry at the current level, which is what the next upgrade adds. Levels are 1-based
 * throughout.
 */
using UnityEngine;

public class BonusSettingsScript : MonoBehaviour
{
    public enum bonus
    {
        fly,
        tnt,
        nitro
    }

    /// <summary>
    /// Length of every table, so valid levels run from 1 to 8.
    /// </summary>
    public static int maxLevel = 8;
    private int[] price;
    private int[] speedSeagull;
    private float[] durationSeagull;
    /// <summary>
    /// Serves as the tnt duration table in GetCurrDuration and GetNextDuration.
    /// </summary>
    private float[] useTnt;
    private int[] speedNitro;
    private float[] durationNitro;
    private static bool exist;
    private GameSettingsScript settings;

    private void Awake()
    {
        if (!BonusSettingsScript.exist)
        {
            BonusSettingsScript.exist = true;
            // Given the component, Unity keeps its whole GameObject across scene loads.
            Object.DontDestroyOnLoad(this);
        }
        else
        {
            Object.DestroyImmediate(base.gameObject);
            return;
        }
        // Requires an active GameObject named GameSettings that has a GameSettingsScript when the
        // first instance wakes.
        this.settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        this.useTnt = new float[BonusSettingsScript.maxLevel];
        // Entry 0 is the level-1 base value and later entries are increments. Example: tnt at
        // level 3 totals 3 + 0.2 + 0.2 = 3.4.
        this.useTnt[0] = 3f;
        this.useTnt[1] = 0.2f;
        this.useTnt[2] = 0.2f;
        this.useTnt[3] = 0.3f;
        this.useTnt[4] = 0.3f;
        this.useTnt[5] = 0.4f;
        this.useTnt[6] = 0.4f;
        this.useTnt[7] = 0.5f;
        this.speedNitro = new int[BonusSettingsScript.maxLevel];
        // Nitro speed starts at 22 and each later level adds 1, so level 8 gives 29.
        this.speedNitro[0] = 22;
        this.speedNitro[1] = 1;
        this.speedNitro[2] = 1;
        this.speedNitro[3] = 1;
        this.speedNitro[4] = 1;
        this.speedNitro[5] = 1;
        this.speedNitro[6] = 1;
        this.speedNitro[7] = 1;
        this.durationNitro = new float[BonusSettingsScript.maxLevel];
        this.durationNitro[0] = 1.3f;
        this.durationNitro[1] = 0.1f;
        this.durationNitro[2] = 0.1f;
        this.durationNitro[3] = 0.1f;
        this.durationNitro[4] = 0.1f;
        this.durationNitro[5] = 0.1f;
        this.durationNitro[6] = 0.1f;
        this.durationNitro[7] = 0.1f;
        this.speedSeagull = new int[BonusSettingsScript.maxLevel];
        // Seagull speed is 24 at level 1 plus 1 per level, so level 4 gives 27. Its duration below
        // is 2.3 plus 0.1 per level.
        this.speedSeagull[0] = 24;
        this.speedSeagull[1] = 1;
        this.speedSeagull[2] = 1;
        this.speedSeagull[3] = 1;
        this.speedSeagull[4] = 1;
        this.speedSeagull[5] = 1;
        this.speedSeagull[6] = 1;
        this.speedSeagull[7] = 1;
        this.durationSeagull = new float[BonusSettingsScript.maxLevel];
        this.durationSeagull[0] = 2.3f;
        this.durationSeagull[1] = 0.1f;
        this.durationSeagull[2] = 0.1f;
        this.durationSeagull[3] = 0.1f;
        this.durationSeagull[4] = 0.1f;
        this.durationSeagull[5] = 0.1f;
        this.durationSeagull[6] = 0.1f;
        this.durationSeagull[7] = 0.1f;
        this.price = new int[BonusSettingsScript.maxLevel];
        // One price table serves all three bonuses, each indexed by that bonus's own level.
        this.price[0] = 5;
        this.price[1] = 10;
        this.price[2] = 100;
        this.price[3] = 250;
        this.price[4] = 450;
        this.price[5] = 700;
        this.price[6] = 1000;
        this.price[7] = 1350;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Returns the cost at the bonus's current level: level 1 costs 5, level 8 costs 1350. Only
    /// levels 1 to 8 fall inside the table.
    /// </summary>
    public int GetPrice(BonusSettingsScript.bonus currBonus)
    {
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            return this.price[this.settings.MyLevelSeagull - 1];
        }
        if (currBonus == BonusSettingsScript.bonus.tnt)
        {
            return this.price[this.settings.MyLevelTNT - 1];
        }
        if (currBonus == BonusSettingsScript.bonus.nitro)
        {
            return this.price[this.settings.MyLevelNitro - 1];
        }
        // Reached only for a value outside the three bonuses.
        return 0;
    }

    /// <summary>
    /// Sums speed entries from level 1 through the current level; tnt has no speed table and gets
    /// 0. Example: fly at level 3 gives 24 + 1 + 1 = 26.
    /// </summary>
    public int GetCurrSpeed(BonusSettingsScript.bonus currBonus)
    {
        int speed = 0;
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            int level = this.settings.MyLevelSeagull;
            for (int i = 0; i < level; i++)
            {
                speed += this.speedSeagull[i];
            }
        }
        else if (currBonus == BonusSettingsScript.bonus.nitro)
        {
            int level = this.settings.MyLevelNitro;
            for (int i = 0; i < level; i++)
            {
                speed += this.speedNitro[i];
            }
        }
        return speed;
    }

    /// <summary>
    /// True once the GameSettingsScript getter for the bonus (GetCurrentSeagull, GetCurrentTNT or
    /// GetCurrentNitro) reaches levelUpRef[level - 1]. Otherwise false, and also false for an
    /// unknown bonus.
    /// </summary>
    public bool CanLevelUp(BonusSettingsScript.bonus currBonus)
    {
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            if (this.settings.GetCurrentSeagull() >= this.settings.levelUpRef[this.settings.MyLevelSeagull - 1])
            {
                return true;
            }
        }
        else if (currBonus == BonusSettingsScript.bonus.tnt)
        {
            if (this.settings.GetCurrentTNT() >= this.settings.levelUpRef[this.settings.MyLevelTNT - 1])
            {
                return true;
            }
        }
        else if (currBonus == BonusSettingsScript.bonus.nitro && this.settings.GetCurrentNitro() >= this.settings.levelUpRef[this.settings.MyLevelNitro - 1])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same running sum as GetCurrSpeed, with useTnt as the tnt table. Example: nitro at level 2
    /// gives 1.3 + 0.1 = 1.4.
    /// </summary>
    public float GetCurrDuration(BonusSettingsScript.bonus currBonus)
    {
        float duration = 0f;
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            int level = this.settings.MyLevelSeagull;
            for (int i = 0; i < level; i++)
            {
                duration += this.durationSeagull[i];
            }
        }
        else if (currBonus == BonusSettingsScript.bonus.tnt)
        {
            int level = this.settings.MyLevelTNT;
            for (int i = 0; i < level; i++)
            {
                duration += this.useTnt[i];
            }
        }
        else if (currBonus == BonusSettingsScript.bonus.nitro)
        {
            int level = this.settings.MyLevelNitro;
            for (int i = 0; i < level; i++)
            {
                duration += this.durationNitro[i];
            }
        }
        return duration;
    }

    /// <summary>
    /// Reads the entry at index level, which is the next level's increment, so it needs a level
    /// below maxLevel. Example: fly at level 1 returns speedSeagull[1] = 1.
    /// </summary>
    public int GetNextSpeed(BonusSettingsScript.bonus currBonus)
    {
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            return this.speedSeagull[this.settings.MyLevelSeagull];
        }
        if (currBonus == BonusSettingsScript.bonus.nitro)
        {
            return this.speedNitro[this.settings.MyLevelNitro];
        }
        return 0;
    }

    /// <summary>
    /// Same next-level lookup for durations. Example: tnt at level 2 returns useTnt[2] = 0.2, the
    /// amount GetCurrDuration grows by after that upgrade.
    /// </summary>
    public float GetNextDuration(BonusSettingsScript.bonus currBonus)
    {
        if (currBonus == BonusSettingsScript.bonus.fly)
        {
            return this.durationSeagull[this.settings.MyLevelSeagull];
        }
        if (currBonus == BonusSettingsScript.bonus.tnt)
        {
            return this.useTnt[this.settings.MyLevelTNT];
        }
        if (currBonus == BonusSettingsScript.bonus.nitro)
        {
            return this.durationNitro[this.settings.MyLevelNitro];
        }
        return 0f;
    }
}

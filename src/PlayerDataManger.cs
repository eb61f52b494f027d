/*
 * Stores the player's energy, gold, diamonds, experience, level and per-day video reward counters
 * in PlayerPrefs behind a lazily created singleton that survives scene loads. Each property setter
 * clamps the incoming value and calls Save when the value differs from the old one, so callers
 * never save by hand. Load seeds defaults on the very first run, otherwise reads the stored
 * values, and restores the daily video counters only while TimeManger.isNewDay is false.
 */
using UnityEngine;

public class PlayerDataManger : MonoBehaviour
{
    /// <summary>
    /// Counts video rewards claimed today per reward type; a fresh object starts at zero, which is
    /// what a new day keeps.
    /// </summary>
    public class PlayerNewDayData
    {
        public int videoGetDiamond;
        public int videoGetEnergy;
        public int videoGetMoves;
        public int videoGetGold;

        public int getTotal
        {
            get
            {
                // Sum across all four reward types, compared against the daily cap in
                // canGetVideoReward.
                return videoGetDiamond + videoGetEnergy + videoGetMoves + videoGetGold;
            }
        }
    }


    private static PlayerDataManger _inter;

    private int _energy;
    private int _gold;
    private int _diamond;
    private int _exp;
    private int _level = 1;

    public const int maxEnergy = 5;
    public const int getEnergyTime = 1800;


    private PlayerNewDayData _playerNewDayData = new PlayerNewDayData();


    /// <summary>
    /// _inter is assigned only here, so the first access builds a hidden GameObject, loads saved
    /// data through Init and marks it DontDestroyOnLoad; later accesses reuse it.
    /// </summary>
    public static PlayerDataManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject go = new GameObject();
                _inter = go.AddComponent<PlayerDataManger>();
                _inter.Init();
                DontDestroyOnLoad(go);
            }
            return _inter;
        }
    }

    public PlayerNewDayData playerNewDayData
    {
        get { return _playerNewDayData; }
    }

    public bool canGetVideoReward
    {
        get
        {
            // The cap is shared by all reward types, e.g. 4 diamond + 3 energy + 2 moves + 1 gold
            // = 10 blocks any further video reward.
            if (playerNewDayData.getTotal >= 10)
            {
                return false;
            }
            return true;
        }
    }
    public int energy
    {
        get { return _energy; }
        set
        {
            // changed compares the raw value before clamping, so setting 9 while energy is already
            // 5 still triggers Save though the stored value stays 5.
            bool changed = value != _energy;
            if (value >= 0)
            {
                _energy = value;
            }
            else
            {
                _energy = 0;
            }
            // Together with the negative check this keeps energy within 0 to maxEnergy.
            if (_energy > maxEnergy)
            {
                _energy = maxEnergy;
            }
            if (changed)
            {
                Save();
            }
        }
    }

    public bool isFullEnergy
    {
        get
        {
            if (energy >= maxEnergy)
            {
                return true;
            }
            return false;
        }
    }
    public int gold
    {
        get { return _gold; }
        set
        {
            int old = _gold;
            if (value >= 0)
            {
                _gold = value;
            }
            else
            {
                _gold = 0;
            }
            // Compares the raw value with the old one, so setting -5 when gold is already 0 still
            // saves.
            if (value != old)
            {
                Save();
            }
        }
    }
    public int diamond
    {
        get { return _diamond; }
        set
        {
            int old = _diamond;
            if (value >= 0)
            {
                _diamond = value;
            }
            else
            {
                _diamond = 0;
            }
            if (old != value)
            {
                Save();
            }
        }
    }

    public int level
    {
        get { return _level; }
        set
        {
            int old = _level;
            // Negative levels become 0 here, while Load raises a stored 0 or less to 1.
            _level = value >= 0 ? value : 0;
            if (old != value)
            {
                Save();
            }
        }
    }




    public void Init()
    {
        Load();
    }

    public void Load()
    {
        // An empty flag means no earlier save: the player starts with 5 energy, 1600 gold and 6
        // diamonds, with exp 0 and level 1 from the field initialisers, and the flag is set so
        // later loads read stored values.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("PlayerDataMangerFirstLoad")))
        {
            _energy = maxEnergy;
            _gold = 1600;
            _diamond = 6;
            PlayerPrefs.SetString("PlayerDataMangerFirstLoad", "True");
            Save();
        }
        else
        {
            _energy = PlayerPrefs.GetInt("PlayerEnergy");
            _gold = PlayerPrefs.GetInt("PlayerGold");
            _diamond = PlayerPrefs.GetInt("PlayerDiamond");
            _exp = PlayerPrefs.GetInt("PlayerExp");
            _level = PlayerPrefs.GetInt("PlayerLevel");
            _level = _level <= 0 ? 1 : _level;
        }


        // On a new day the counters keep their zero defaults, and the next Save overwrites
        // yesterday's stored counts.
        if (!TimeManger.isNewDay)
        {
            _playerNewDayData.videoGetDiamond = PlayerPrefs.GetInt("Player_VideoGetDiamond");
            // This key must match the one written in Save for the energy counter to survive a
            // restart.
            _playerNewDayData.videoGetEnergy = PlayerPrefs.GetInt("Player_VideoGetEnerg");
            _playerNewDayData.videoGetMoves = PlayerPrefs.GetInt("Player_VideoGetMoves");
            _playerNewDayData.videoGetGold = PlayerPrefs.GetInt("Player_VideoGetGold");
        }
    }

    /// <summary>
    /// Writes every field at once, whichever one changed.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("PlayerEnergy", _energy);
        PlayerPrefs.SetInt("PlayerGold", _gold);
        PlayerPrefs.SetInt("PlayerDiamond", _diamond);
        PlayerPrefs.SetInt("PlayerExp", _exp);
        PlayerPrefs.SetInt("PlayerLevel", _level);

        PlayerPrefs.SetInt("Player_VideoGetDiamond", playerNewDayData.videoGetDiamond);
        PlayerPrefs.SetInt("Player_VideoGetEnerg", playerNewDayData.videoGetEnergy);
        PlayerPrefs.SetInt("Player_VideoGetMoves", playerNewDayData.videoGetMoves);
        PlayerPrefs.SetInt("Player_VideoGetGold", playerNewDayData.videoGetGold);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

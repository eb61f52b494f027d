using System;
using UnityEngine;

public class TimeManger
{
    /// <summary>
    /// True when today differs from the day stored by the previous check, or none is stored; each
    /// check stores today.
    /// </summary>
    public static bool isNewDay
    {
        get
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            bool newDay = PlayerPrefs.GetString("TimeMangerLastDay") != today;
            PlayerPrefs.SetString("TimeMangerLastDay", today);
            return newDay;
        }
    }
}

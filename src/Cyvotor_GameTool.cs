/*
 * Formats a count of seconds as zero-padded clock text, either hours:minutes:seconds or a shorter
 * tail of it.
 */
using UnityEngine;

public class Cyvotor_GameTool
{
    public static string TimeString(int second)
    {
        return TimeString(second,3);
    }
    /// <summary>
    /// Splits the total into hours, leftover minutes and leftover seconds, padding each to two
    /// digits (hours may run longer, e.g. 100). For 3725: h=1, min=2, sec=5, giving "01:02:05";
    /// strCount 2 gives "02:05" and drops the hours, 1 gives "05", and any other value gives all
    /// three.
    /// </summary>
    public static string TimeString(int second ,int strCount)
    {
        string hours = "00";

        //hours
        int h = second / 3600;
        if (h != 0)
        {
            if (h.ToString().Length == 1)
            {
                hours = "0" + h.ToString();
            }
            else
            {
                hours = h.ToString();
            }
        }


        // minute
        string minutes = "00";
        int min = (second - h * 3600) / 60;
        if (min != 0)
        {
            if (min.ToString().Length == 1)
            {
                minutes = "0" + min.ToString();
            }
            else
            {
                minutes = min.ToString();
            }
        }

        //second
        string seconds = "00";
        int sec = second - (h * 3600) - (min * 60);
        if (sec != 0)
        {
            if (sec.ToString().Length == 1)
            {
                seconds = "0" + sec.ToString();
            }
            else
            {
                seconds = sec.ToString();
            }
        }


        switch (strCount)
        {
            case 1:
                return seconds;
            case 2:
                return minutes + ":" + seconds;
            default:
                return hours + ":" + minutes + ":" + seconds;
        }
    }
}

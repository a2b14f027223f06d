/*
 * Holds static game counters. Gem and gold are read from PlayerPrefs once, on first use of the
 * class, and the blood-bottle counts start at zero under fixed caps. The Add methods change memory
 * only, and the Save methods write exactly the number passed in.
 */
using UnityEngine;

public class GameDataSave
{
    public static int Gem = PlayerPrefs.GetInt("Gem", 0);
    public static int Gold = PlayerPrefs.GetInt("Gold", 0);
    public static int MinBloodCurNum = 0;
    public static int MaxBloodCurNum = 0;
    public static int MinBloodMaxNum = 5;
    public static int MaxBloodMaxNum = 3;

    public static void AddGem(int num)
    {
        Gem += num;
    }

    public static void SaveGem(int num)
    {
        PlayerPrefs.SetInt("Gem", num);
    }

    public static void AddGold(int num)
    {
        Gold += num;
    }

    public static void SaveGold(int num)
    {
        PlayerPrefs.SetInt("Gold", num);
    }
}

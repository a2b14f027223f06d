/*
 * Builds the UI helpers. The first GetInstance call constructs both sub-objects, and their field
 * initializers create the L_Gold, L_Gem and L_BloodHints labels through CreateLabel. Other code
 * finds those labels again by name. The update methods copy the current GameDataSave values into
 * the label text.
 */
using UnityEngine;

public class UI_Manage
{
    private static UI_Manage mInstance;
    public UI_Common uiCommon = new UI_Common();
    public UI_PlayingUICreator uiPlayingUICreator = new UI_PlayingUICreator();

    public static UI_Manage GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new UI_Manage();
        }
        return mInstance;
    }

    /// <summary>
    /// Every call makes a new object, even for a name that already exists.
    /// </summary>
    public static UILabel CreateLabel(string name)
    {
        GameObject go = new GameObject();
        go.name = name;
        return go.AddComponent<UILabel>();
    }
}

public class UI_Common
{
    public UI_BackMoneyBlood uiBackMoneyBlood = new UI_BackMoneyBlood();
}

public class UI_BackMoneyBlood
{
    private UILabel l_gold = UI_Manage.CreateLabel("L_Gold");
    private UILabel l_gem = UI_Manage.CreateLabel("L_Gem");

    public void UpdateMoney()
    {
        l_gold.text = GameDataSave.Gold.ToString();
        l_gem.text = GameDataSave.Gem.ToString();
    }
}

public class UI_PlayingUICreator
{
    private UILabel l_bloodHints = UI_Manage.CreateLabel("L_BloodHints");

    /// 血瓶提示：持有的小血瓶和大血瓶总数
    public void CheckBloodHints()
    {
        // For example, 2 small and 1 big bottle show "x3".
        l_bloodHints.text = "x" + (GameDataSave.MinBloodCurNum + GameDataSave.MaxBloodCurNum);
    }
}

/// <summary>
/// UpdateState ignores its SupplyType. Index 0 shows the small-bottle count, any other index shows
/// the big one, and an index outside 0 or 1 throws. UI_Shop creates its UI_Supply, and so both
/// labels, in Awake.
/// </summary>
public enum SupplyType
{
    Blood
}

public class UI_Shop : MonoInstance<UI_Shop>
{
    public UI_Supply uiSupply;

    void Awake()
    {
        uiSupply = new UI_Supply();
    }
}

public class UI_Supply
{
    private UILabel[] l_blood = { UI_Manage.CreateLabel("L_SupplyBlood0"), UI_Manage.CreateLabel("L_SupplyBlood1") };

    /// index 0: 小血瓶, 1: 大血瓶
    public void UpdateState(SupplyType type, int index)
    {
        l_blood[index].text = "x" + (index == 0 ? GameDataSave.MinBloodCurNum : GameDataSave.MaxBloodCurNum);
    }
}

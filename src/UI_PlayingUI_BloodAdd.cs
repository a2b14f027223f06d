/// <summary>
/// A component singleton whose two labels are made in Awake, on the first read of instance.
/// AddBlood and AddBloodBig display the current count over the cap, so 2 and 5 show "2/5"; neither
/// changes a count.
/// </summary>
public class UI_PlayingUI_BloodAdd : MonoInstance<UI_PlayingUI_BloodAdd>
{
    private UILabel l_blood;
    private UILabel l_bloodBig;

    void Awake()
    {
        l_blood = UI_Manage.CreateLabel("L_BloodAdd");
        l_bloodBig = UI_Manage.CreateLabel("L_BloodAddBig");
    }

    public void AddBlood()
    {
        l_blood.text = GameDataSave.MinBloodCurNum + "/" + GameDataSave.MinBloodMaxNum;
    }

    public void AddBloodBig()
    {
        l_bloodBig.text = GameDataSave.MaxBloodCurNum + "/" + GameDataSave.MaxBloodMaxNum;
    }
}

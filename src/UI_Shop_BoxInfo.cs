/// <summary>
/// A component singleton in which each VideoCallBack call adds one free refresh and shows the
/// running total, so a second call shows "Free refresh x2".
/// </summary>
public class UI_Shop_BoxInfo : MonoInstance<UI_Shop_BoxInfo>
{
    private int freeRefreshCount = 0;
    private UILabel l_refresh;

    void Awake()
    {
        l_refresh = UI_Manage.CreateLabel("L_BoxRefresh");
    }

    /// <summary>
    /// 获取视频广告奖励：免费刷新宝箱
    /// </summary>
    public void VideoCallBack()
    {
        freeRefreshCount++;
        l_refresh.text = "Free refresh x" + freeRefreshCount;
    }
}

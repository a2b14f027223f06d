namespace BillingManager
{
    /// 视频广告播放成功回调
    public delegate void PlayUnityAdsSuccess();
}

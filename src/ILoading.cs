/// <summary>
/// Callers can poll IsPlaying between starting an animation and calling TryDestroy.
/// </summary>
public interface ILoading
{
    /// <summary> 播放开始关闭读取界面的动画 </summary>
    void PlayPrepareAni();
    /// <summary> 播放当前读取完成进入下一读条的动画 </summary>
    void PlayEndAni();
    /// <summary> 测试动画是否播放完毕 </summary>
    bool IsPlaying();
    /// <summary> 尝试销毁读取界面 </summary>
    void TryDestroy();
}

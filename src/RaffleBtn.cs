/// <summary>
/// Registers a click listener on its own object once Start's scheduled call runs; the handler's
/// body is empty, so clicks do nothing here.
/// </summary>
public class RaffleBtn : UnityEngine.MonoBehaviour
{
    public RaffleBtn()
    {
    }

    public UIEventListener listener;

    private void Start()
    {
        Scheduler.Call(delegate
        {
            this.listener = UIEventListener.Get(base.gameObject);
            this.listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
        });
    }

    private void OnClickEventHandler(UnityEngine.GameObject go)
    {
    }
}

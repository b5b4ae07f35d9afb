/// <summary>
/// Moves an object from the position it had at Start to destPos with an iTween value tween, writing
/// each update back as the position. isWorld chooses world or local space for both the start and
/// the updates, so destPos must be given in that same space. The defaults are easeOutBack over 0.5
/// s with no delay. Calling StartMove again replays from the stored start, not from the current
/// position.
/// </summary>
public class MoveAnim : UnityEngine.MonoBehaviour
{
    public MoveAnim()
    {
        this.delay = 0f;
        this.factor = 0.5f;
        this.type = iTween.EaseType.easeOutBack;
        this.time = 0.5f;
    }

    private void Start()
    {
        Scheduler.Call(delegate
        {
            if (this.isWorld)
            {
                this.orginPos = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
            }
            else
            {
                this.orginPos = new UnityEngine.Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
            }

            this.StartMove();
        });
    }

    public void StartMove()
    {
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            this.orginPos,
            "to",
            this.destPos,
            "easetype",
            this.type,
            "delay",
            this.delay,
            "time",
            this.time,
            "onstart",
            "OnStart",
            "onupdate",
            "OnMoveUpdate"
        }));
    }

    private void OnStart()
    {
    }

    private void OnMoveUpdate(UnityEngine.Vector3 size)
    {
        if (this.isWorld)
        {
            base.gameObject.transform.position = size;
        }
        else
        {
            base.gameObject.transform.localPosition = size;
        }
    }

    public float delay;

    public bool isWorld;

    public UnityEngine.Vector3 orginPos;

    public UnityEngine.Vector3 destPos;

    public float factor;

    public iTween.EaseType type;

    public float time;
}

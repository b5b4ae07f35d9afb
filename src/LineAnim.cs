/// <summary>
/// Stretches an object along x by tweening a scale vector with iTween and writing each update to
/// localScale. When destLong is 0 the scale at Start is the end value and the tween begins at x
/// times factor; for example, x 2 with factor 0.5 grows from 1 to 2. Otherwise the current scale is
/// the start value and x moves to destLong. y and z never change. The defaults are easeOutBack over
/// 0.5 s with no delay. StartMove can be called again to replay the tween between the stored
/// scales.
/// </summary>
public class LineAnim : UnityEngine.MonoBehaviour
{
    public LineAnim()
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
            if (this.destLong == 0f)
            {
                this.destScale = new UnityEngine.Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
                this.orginScale = new UnityEngine.Vector3(this.destScale.x * this.factor, this.destScale.y, this.destScale.z);
            }
            else
            {
                this.orginScale = new UnityEngine.Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
                this.destScale = new UnityEngine.Vector3(this.destLong, this.orginScale.y, this.orginScale.z);
            }

            this.StartMove();
        });
    }

    public void StartMove()
    {
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            this.orginScale,
            "to",
            this.destScale,
            "easetype",
            this.type,
            "delay",
            this.delay,
            "time",
            this.time,
            "onstart",
            "OnStart",
            "onupdate",
            "OnUpdate"
        }));
    }

    private void OnStart()
    {
    }

    private void OnUpdate(UnityEngine.Vector3 size)
    {
        base.gameObject.transform.localScale = size;
    }

    public float delay;

    private UnityEngine.Vector3 orginScale;

    private UnityEngine.Vector3 destScale;

    public float destLong;

    public float factor;

    public iTween.EaseType type;

    public float time;
}

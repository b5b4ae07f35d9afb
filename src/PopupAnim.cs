/// <summary>
/// Scales an object between two values with iTween, writing each update to localScale. Awake
/// toggles the object off and on, and Start runs StartPopup when isAuto is true. Init reads the
/// current scale on every call: normally that scale is the end and the tween starts at scale times
/// factor, so 1 with factor 0.5 grows from 0.5 to 1. With isRevert it shrinks from the current
/// scale to the scaled-down one. The start scale is applied before the tween, so no frame shows the
/// end size first.
/// </summary>
public class PopupAnim : UnityEngine.MonoBehaviour
{
    public PopupAnim()
    {
        this.delay = 0f;
        this.factor = 0.5f;
        this.type = iTween.EaseType.easeOutBack;
        this.time = 0.5f;
        this.isAuto = true;
    }

    private void Awake()
    {
        base.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
    }

    private void Start()
    {
        Scheduler.Call(delegate
        {
            if (this.isAuto)
            {
                this.StartPopup();
            }
        });
    }

    private void Init()
    {
        if (this.isRevert)
        {
            this.orginScale = new UnityEngine.Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
            this.destScale = this.orginScale * this.factor;
        }
        else
        {
            this.destScale = new UnityEngine.Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
            this.orginScale = this.destScale * this.factor;
        }

        base.transform.localScale = this.orginScale;
    }

    public void StartPopup()
    {
        this.Init();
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
            "onupdate",
            "OnPopupUpdate"
        }));
    }

    private void OnPopupUpdate(UnityEngine.Vector3 size)
    {
        base.gameObject.transform.localScale = size;
    }

    public float delay;

    public bool isRevert;

    private UnityEngine.Vector3 orginScale;

    private UnityEngine.Vector3 destScale;

    public float factor;

    public iTween.EaseType type;

    public float time;

    public bool isAuto;
}

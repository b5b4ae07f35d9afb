/*
 * Animates one room piece into place. Init shifts it 2 world units up for a drop or down for a
 * rise, and Play runs a coroutine that speeds it back to its Awake position. It can then spawn an
 * effect, start the InstanceShakeCtr on InstanceFollowCtr and play the drop sound. The static
 * effectTi and soundTi limit effects to one per 500 ticks and the sound to one per 1000 ticks
 * across all pieces.
 */
using UnityEngine;
using System.Collections;
using Logic;

public class InstanceRoomAni : MonoBehaviour 
{
    public enum InstanceMoveDir
    {
        掉落,
        上升
    }

    private const float offset = 10;

    public InstanceMoveDir dir;

    public float ac = 2;//加速度
    public float speed = 2;
    public float delay = 0;

    public string effectPath = string.Empty;
    public bool isMove = true;


    public bool isNewStar;

    public bool shake;

    /// <summary>
    /// Local position and scale for the spawned effect, taken by Save from an InstanceEffectPath
    /// child placed in the editor.
    /// </summary>
    public Vector3 pos;
    public Vector3 scale;

    private static AudioClip dropSound;

    public static int effectTi = 0;

    public static int soundTi;

    private bool _isPlaying = false;

    public bool isPlaying
    {
        get
        {
            return _isPlaying && gameObject.activeInHierarchy;
        }
        set
        {
            _isPlaying = value;
        }
    }

    private Vector3 orginalPos;

    private GameObject effectPrefab;

    void Awake()
    {
        // The original position is taken once here; ResetPos and the Play target both return to
        // it.
        orginalPos = transform.position;
        if (!string.IsNullOrEmpty(effectPath))
        {
            ResourceCtr.DownLoad(effectPath, delegate(UnityEngine.Object prefab)
            {
                effectPrefab = prefab as GameObject;
            }, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
        }
        if (dropSound == null)
        {
            dropSound = MusicPool.Pop(SoundPlay.GetSoundFile("grid_drop"));
        }
    }

    public void Init()
    {
        if (isMove)
        {
            Vector3 pos = new Vector3(transform.position.x, dir == InstanceMoveDir.掉落 ? transform.position.y + 2 : transform.position.y - 2, transform.position.z);
            transform.position = pos;
        }
    }

    public void ResetPos()
    {
        transform.position = orginalPos;
    }

    public void Play()
    {
        if (!gameObject.activeInHierarchy)
        {
            isPlaying = false;
            return;
        }
        StopAllCoroutines();
        StartCoroutine(_Play());
    }

    public void Save()
    {
        InstanceEffectPath effect = U3DUtil.GetComponentInChildren<InstanceEffectPath>(this.gameObject);
        pos = effect.transform.localPosition;
        scale = effect.transform.localScale;
        // Save deletes the effect child with asset destruction allowed, keeping only its stored
        // transform values.
        UnityEngine.Object.DestroyImmediate(effect.gameObject, true);
    }

    private IEnumerator _Play()
    {
        isPlaying = true;
        try
        {
            Vector3 target = orginalPos;
            GameObject effect = null;
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            if (isMove)
            {
                float now = Time.time;
                float currSpeed = this.speed;
                // The move stops on arrival or after 0.7 seconds and then snaps to the target.
                // Speed grows by 4 times ac per second: from 2 with ac 2 it reaches about 7.6 at
                // 0.7 s.
                while (!U3DUtil.IsSamePoint(transform.position, target) && Time.time - now < 0.7)
                {
                    currSpeed += ac * Time.deltaTime * 4;
                    transform.position = Vector3.MoveTowards(transform.position, target, currSpeed * Time.deltaTime);
                    yield return null;
                }
                transform.position = target;
            }

            if (effectPrefab != null)
            {
                // Only one effect is spawned per 500 ticks across all pieces, even if many pieces
                // land in the same frame.
                if (GameUtil.Tick - InstanceRoomAni.effectTi > 500)
                {
                    InstanceRoomAni.effectTi = GameUtil.Tick;
                    effect = GameObjectLoader.InstantiateLayer(effectPrefab, this.transform);
                    effect.transform.localPosition = pos;
                    effect.transform.localScale = scale;
                }
            }

            if (shake)
            {
                InstanceFollowCtr.instance.GetComponent<InstanceShakeCtr>().StartPlay();
                yield return new WaitForSeconds(0.5f);
            }
            if (effect)
            {
                if (effect.GetComponent<Animation>() != null)
                {
                    while (effect.GetComponent<Animation>().isPlaying)
                    {
                        yield return null;
                    }
                }
                Destroy(effect);
            }
            if (dropSound != null && (GameUtil.Tick - InstanceRoomAni.soundTi) >= 1000)
            {
                InstanceRoomAni.soundTi = GameUtil.Tick;
                SoundPlay.Play(dropSound, false, true);
            }
        }
        finally
        {
            // Cleared in finally so InstanceRoom's wait loop in _DropAni can end.
            isPlaying = false;
        }
    }
}

/*
 * Moves the object toward dstPos at moveSpeed units per second, in world or local space, inside a
 * callback given to Scheduler.Call each frame. Awake pins the target's z to the current z unless
 * isEnableZ is set. Once U3DUtil.IsSamePoint reports arrival, isFinished is set and the component
 * may remove itself. StartMove re-arms a move that was held back by moveStart or already finished.
 */
using UnityEngine;

public class CommonMove : MonoBehaviour {
    public bool isEnableZ = false; //是否开启Z轴
    public float moveSpeed = 20f; //移动速度
    public bool isFinished = false;
    public bool isDestroyOnFinished = false;
    public Vector3 dstPos = new Vector3(0, 0, 0); //目标点
    public bool isMoveGlobalPos = true; //是否是整体位置
    public bool moveStart = true; //是否开启开关 方便由外面的代码控制开始

    public void StartMove() {
        moveStart = true;
        isFinished = false;
    }

    void Awake() {
        if (isMoveGlobalPos) {
            dstPos = new Vector3(dstPos.x, dstPos.y, !isEnableZ ? transform.position.z : dstPos.z);
        } else {
            dstPos = new Vector3(dstPos.x, dstPos.y, !isEnableZ ? transform.localPosition.z : dstPos.z);
        }
        isFinished = false;
    }

    // Update is called once per frame
    void Update() {
        Scheduler.Call(() => {
            if (isFinished) return;

            if (!moveStart) return;

            //moveGlobalPos
            if (isMoveGlobalPos) {
                if (!U3DUtil.IsSamePoint(transform.position, dstPos)) {
                    // MoveTowards never overshoots: at moveSpeed 20 and a 0.05 s frame, each step
                    // covers at most 1 unit and stops exactly on dstPos.
                    transform.position = Vector3.MoveTowards(transform.position, dstPos, moveSpeed * Time.deltaTime);
                } else {
                    isFinished = true;
                    if (isDestroyOnFinished) {
                        // Destroy(this) removes only this component, not the GameObject.
                        Destroy(this);
                    }
                }
                //moveLocal
            } else {
                if (!U3DUtil.IsSamePoint(transform.localPosition, dstPos)) {
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, dstPos, moveSpeed * Time.deltaTime);
                } else {
                    isFinished = true;
                    if (isDestroyOnFinished) {
                        Destroy(this);
                    }
                }
            }
        });
    }
}

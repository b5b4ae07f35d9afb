/*
 * Shows a floating combat number for HP, MP or TP changes and recycles its object through
 * BloodPool. New pops a pooled instance under CloseUpCamera/bloods and clears leftover state. Draw
 * restores the label values that Awake saved, moves the object onto the close_up layer when the
 * close-up camera is on, and runs _Draw. _Draw waits out the delay and picks the normal or the
 * enlarged deadly display. The display coroutines push the object back into the pool when their
 * animations finish, and HP damage also starts a bar animation.
 */
using UnityEngine;
using System.Collections;
using Logic;

public class BloodController : MonoBehaviour {
  public enum BloodType {
    HP, MP, TP
  }

  public enum BloodState {
    CURE, DAMAGE
  }

  public UILabel num;
  public UnityEngine.GameObject bloodFog;
  /// <summary>
  /// Backgrounds the deadly display may switch on; New turns any active one off again before the
  /// object is reused.
  /// </summary>
  public UnityEngine.GameObject[] deadlyBackgrounds;
  public float delayTime = 0.5f;
  public float stopTime = 0.7f;
  public float deadlyScale = 1.33f;
  public bool oneDeadly = true;
  public bool bShowBackground = true;
  /// <summary>
  /// Extra seconds the deadly display stays up after its fade, counted only when the background is
  /// shown.
  /// </summary>
  public float totalTime;
  public float deadlyStop = 0.2f;
  public string deadlyAni = string.Empty;
  // 血的出现位置
  public Vector3 pos;
  /// <summary>
  /// Added to the label's local position before each number animation; the later MoveLine step
  /// starts from startPos, the position saved in Awake.
  /// </summary>
  public Vector3 offset = new Vector3(-0.157f, -0.023f, -0.631f);
  bool isDeadly;
  /// <summary>
  /// Reduce scales as found in Awake, written back at the start of each Draw because DrawDeadly
  /// multiplies them.
  /// </summary>
  float oScale1;
  float oScale2;
  float oScale3;

  public float normalOffset;
  public float deadOffset;

  Vector3 startPos;

  /// <summary>
  /// Returns null when the pool yields no object, so callers must check before calling Draw.
  /// </summary>
  public static BloodController New() {
    GameObject o = BloodPool.PopBlood(GameObject.Find("CloseUpCamera/bloods").transform);
    if (o == null) {
      return null;
    }
    BloodController ctr = o.GetComponent<BloodController>();
    foreach (GameObject background in ctr.deadlyBackgrounds) {
      if (background.activeInHierarchy) {
        background.SetActive(false);
      }
    }
    if (ctr.num != null) {
      ctr.num.GetComponent<NGUI_Fade>().Reset();
    }
    return ctr;
  }

  /// <summary>
  /// Pins the object to pos every frame, then forces local z to 2 under its parent.
  /// </summary>
  public void Update() {
    Scheduler.Call(new Scheduler.SafeCallFunc(delegate () {
      this.transform.position = pos;
      this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 2.0f);
    }));
  }

  public void Draw(Logic.Char fighter, int amount, int actorType, int damageType, int newHp, BloodState state, BloodType type, float delayTime) {
    // 重置回原始数值
    Reduce r = num.GetComponent<Reduce>();
    r.scale1 = oScale1;
    r.scale2 = oScale2;
    r.scale3 = oScale3;
    num.transform.localPosition = startPos;
    Scheduler.Call(new Scheduler.SafeCallFunc(delegate () {
      if (GameObject.Find("CloseUpCamera").camera.enabled) {
        ModelM.SetGameObjectLayer(this.gameObject, LayerMask.NameToLayer("close_up"));
      }
    }));
    // The third argument is a callback that pushes the object back into the pool; the display
    // coroutines also push it themselves when they end.
    Coroutine.DispatchService(_Draw(fighter, amount, actorType, damageType, newHp, state, type, delayTime), gameObject, () => { BloodPool.PushBlood(this.gameObject); });
  }

  IEnumerator _Draw(Logic.Char fighter, int amount, int actorType, int damageType, int newHp, BloodState state, BloodType type, float delayTime) {
    if (delayTime > 0.0f) {
      // The delay is in seconds and is divided by timeScale before conversion to milliseconds,
      // e.g. 0.5 s at timeScale 2 waits 250 ms.
      yield return new WaitForMSeconds(delayTime / Time.timeScale * 1000.0f);
    }
    // 必杀技
    if (damageType == 5 || damageType == 6 || damageType == 4) {
      isDeadly = true;
    } else {
      isDeadly = false;
    }
    // Negative amounts are shown as their absolute value, so -30 displays as 30.
    if (amount < 0) {
      amount = -amount;
      Debug.LogWarning("受创的数值为负数，请检查服务器脚本"); // 数值都是访问端显示的
    }
    if (!isDeadly) {
      DrawNumber(amount, state, type);
    } else {
      DrawDeadly(amount);
    }

    // Only HP changes touch the bar; MP and TP show the number alone.
    if (type == BloodType.HP) {
      // 血条
      DrawBar(fighter, amount, newHp, state == BloodState.DAMAGE);
    }
  }
  
  void DrawNumber(int amount, BloodState state, BloodType type) {
    if (amount < 0) {
      amount = -amount;
    }
    // NGUI colour tag, kept white for HP damage; the closing [-] ends the colour. Curing 30 HP
    // gives [97ff69]+30[-], while 30 HP damage gives [ffffff]30[-].
    string prifix = "[ffffff]";
    switch (type) {
      case BloodType.HP:
        if (state == BloodState.CURE) {
          prifix = "[97ff69]"; // 绿色
        }
        break;
      case BloodType.MP:
        prifix = "[23fff7]"; // 蓝色
        break;
      case BloodType.TP:
        prifix = "[f2e00e]"; // 橄榄色
        break;
    }
    if (state == BloodState.CURE) {
      num.text = string.Format("{0}+{1}[-]", prifix, amount);
    } else {
      num.text = string.Format("{0}{1}[-]", prifix, amount);
    }
    if (state == BloodState.CURE) {
      Coroutine.DispatchService(_CureBlood(), gameObject);
    } else {
      Coroutine.DispatchService(_AnimationBlood(), gameObject);
    }
  }

  void Awake() {
    // 保存额的原始数值
    Reduce r = num.GetComponent<Reduce>();
    // Quartered once per instance, since Awake runs once for each pooled object.
    r.speed1 /= 4.0f;
    r.speed2 /= 4.0f;
    oScale1 = r.scale1;
    oScale2 = r.scale2;
    oScale3 = r.scale3;
    startPos = num.transform.localPosition;
  }

  IEnumerator _CureBlood() {
    Reduce r = num.GetComponent<Reduce>();
    NGUI_Fade fade = num.GetComponent<NGUI_Fade>();
    r.Stop();
    fade.Reset();
    // Cure sequence: pop-in from the offset position, 100 ms pause, rise 27 units from startPos,
    // 500 ms hold, fade out, then return to the pool.
    num.transform.localPosition += offset;
    r.Play(true);
    while (!r.isEnd) {
      yield return null;
    }
    yield return new WaitForMSeconds(100.0f);
    MoveLine ml = num.GetComponent<MoveLine>();
    ml.startPos = startPos;
    ml.endPos = ml.stopPos = startPos + new Vector3(0, 27, 0);
    ml.Play();
    while (!ml.isEnd) {
      yield return null;
    }
    yield return new WaitForMSeconds(500.0f);
    fade = num.GetComponent<NGUI_Fade>();
    fade.Play();
    while (!fade.isEnd) {
      yield return null;
    }
    BloodPool.PushBlood(this.gameObject);
  }

  IEnumerator _AnimationBlood() {
    Reduce r = num.GetComponent<Reduce>();
    NGUI_Fade fade = num.GetComponent<NGUI_Fade>();
    r.Stop();
    fade.Reset();
    num.transform.localPosition += offset;
    r.Play(true);
    while (!r.isEnd) {
      yield return null;
    }
    // Damage sequence holds 600 ms, then slides 40 units right from startPos while fading, since
    // MoveLine and the fade play together.
    yield return new WaitForMSeconds(600.0f);
    MoveLine ml = num.GetComponent<MoveLine>();
    ml.startPos = startPos;
    ml.endPos = ml.stopPos = startPos + new Vector3(40, 0, 0);
    
    ml.Play();
    fade.Play();
    while (!fade.isEnd) {
      yield return null;
    }
    BloodPool.PushBlood(this.gameObject);
  }

  void DrawBar(Logic.Char fighter, int amount, int newHp, bool isDamage) {
    // Rebuilds the HP before the hit, capped at max_hp: with max 100, newHp 70 and a 50 damage
    // hit, oldHp is 100.
    int hp_max = fighter.QueryAttrib("max_hp");
    int oldHp = Mathf.Min(hp_max, newHp + amount);
    if (!isDamage) {
      oldHp = Mathf.Max(0, newHp - amount);
    }
    // Only damage plays MapBloodAni, taking the fighter's bar from oldHp to newHp.
    if (isDamage) {
      MapBloodAni.Play(fighter.GetRid(), oldHp, newHp);
    }
  }

  void DrawDeadly(int amount) {
    num.text = string.Format("{0}{1}[-]", "[f2e00e]", amount);
    // Enlarges the label and its three Reduce scales by deadlyScale, 1.33 by default.
    num.transform.localScale *= deadlyScale;
    Reduce r = num.GetComponent<Reduce>();
    r.scale1 *= deadlyScale;
    r.scale2 *= deadlyScale;
    r.scale3 *= deadlyScale;
    Coroutine.DispatchService(_AnimationDeadlyBlood(), gameObject);
    // The background is skipped when bShowBackground is off or OptionM.gappMode is set.
    if (bShowBackground && !Logic.OptionM.gappMode) {
      Coroutine.DispatchService(_PhoneDeadlyBackground(), gameObject);
    }
  }

  IEnumerator _AnimationDeadlyBlood() {
    num.transform.localPosition += offset;
    Reduce r = num.GetComponent<Reduce>();
    r.Play(true);
    while (!r.isEnd) {
      yield return null;
    }
    float total = 0;
    // Dividing deltaTime by timeScale counts real seconds, so the hold lasts stopTime (0.7 s by
    // default) whatever the game speed.
    while (total < stopTime) {
      total += Time.deltaTime / Time.timeScale;
      yield return null;
    }
    MoveLine ml = num.GetComponent<MoveLine>();
    ml.startPos = startPos;
    ml.endPos = ml.stopPos = startPos + new Vector3(40, 0, 0);
    ml.Play();
    NGUI_Fade fade = num.GetComponent<NGUI_Fade>();
    fade.Play();
    while (!fade.isEnd) {
      yield return null;
    }
    // Uses the same condition as DrawDeadly, so the object stays totalTime more seconds only when
    // the background was started.
    if (bShowBackground && !Logic.OptionM.gappMode) {
      total = 0;
      while (total < totalTime) {
        total += Time.deltaTime / Time.timeScale;
        yield return null;
      }
    }
    BloodPool.PushBlood(this.gameObject);
  }
  
  /// <summary>
  /// Switches on the deadly_8 background and fades its children named 1 to 8 in turn, deadlyStop
  /// seconds apart scaled by timeScale, then waits for the eighth fade to end.
  /// </summary>
  IEnumerator _DeadlyBackground() {
    GameObject o = null;
    foreach (GameObject ob in deadlyBackgrounds) {
      if (ob.name=="deadly_8") {
        o = ob;
        break;
      }
    }
    if (o == null) {
      yield break;
    }
    o.SetActive(true);
    for (int i = 1; i <= 8; ++i) {
      GameObject ob = U3DUtil.FindChild(o, i.ToString());
      ob.GetComponent<NGUI_Fade>().Play();
      yield return new WaitForMSeconds(deadlyStop * 1000.0f * Time.timeScale);
      if (i == 8) {
        while (!ob.GetComponent<NGUI_Fade>().isEnd) {
          yield return null;
        }
      }
    }
  }

  /// <summary>
  /// Plays the DamageDieAni on the background named deadlyAni, or on the one named normal if no
  /// name matches.
  /// </summary>
  IEnumerator _SpecialDeadlyBackground() {
    GameObject o = null;
    foreach (GameObject ob in deadlyBackgrounds) {
      if (ob.name == deadlyAni) {
        o = ob;
        break;
      }
    }
    if (o == null) {
      foreach (GameObject ob in deadlyBackgrounds) {
        if (ob.name == "normal") {
          o = ob;
          break;
        }
      }
    }
    o.SetActive(true);
    DamageDieAni ani = o.GetComponent<DamageDieAni>();
    ani.Play();
    while (!ani.IsEnd) {
      yield return null;
    }
  }

  /// <summary>
  /// Plays the DamageDieAni on the first background named normal and waits for it to end; nothing
  /// happens if no background has that name.
  /// </summary>
  IEnumerator _PhoneDeadlyBackground() {
    foreach (GameObject o in deadlyBackgrounds) {
      if (o.name=="normal") {
        o.SetActive(true);
        DamageDieAni ani = o.GetComponent<DamageDieAni>();
        ani.Play();
        while (!ani.IsEnd) {
          yield return null;
        }
        break;
      }
    }
  }
}

/*
 * Drives a looping attention cue for a guide arrow and prompt. Awake dims the black texture, and
 * Start places and turns both arrow sprites once for the chosen Dir corner, then starts
 * ShowEffect. ShowEffect repeats without end. In each round the echo sprites arrow1 and prompt1
 * appear at full opacity over the half-faded base sprites, grow and fade out, and arrow1 also
 * drifts toward the Dir corner. The base arrow and prompt then ramp back to full opacity and hold
 * before the next round. Start reads Dir only once, but ShowEffect reads it on every round and
 * pass.
 */
using UnityEngine;
using System.Collections;

public class GuideUI : MonoBehaviour
{
    /// <summary>
    /// Corner the arrow points to; it picks both the fixed start position and the drift direction
    /// of the echo arrow.
    /// </summary>
    public enum DIRS
    {
        LeftUP,
        RightUp,
        LeftDown,
        RightDown
    };

    /// <summary>
    /// arrow and prompt are the base sprites whose alpha pulses; arrow1 and prompt1 are the echo
    /// copies that ShowEffect shows, scales, fades and hides, taking their RGB from the base
    /// sprites.
    /// </summary>
    public UISprite arrow;
    public UISprite prompt;
    public UISprite arrow1;
    public UISprite prompt1;
    /// <summary>
    /// Optional backdrop; Awake sets its alpha only when it is assigned.
    /// </summary>
    public UITexture black;


    /// <summary>
    /// Set it before Start runs, because placement and rotation are applied only there; later
    /// changes affect only the echo's path.
    /// </summary>
    public DIRS Dir = DIRS.RightDown;


    void Awake()
    {
        // The dimming is skipped when black is unassigned, so the component works without a
        // backdrop.
        Scheduler.Call(new Scheduler.SafeCallFunc(
        () =>
        {
           if (black != null)
                black.alpha = 0.4f;
        }));

        
    }

	// Use this for initialization
	void Start ()
	{

	    Scheduler.Call(new Scheduler.SafeCallFunc(
	        () =>
	        {

	            // Left corners sit at x -330 and right corners at -97; upper corners sit at y 133
	            // and lower at 83. Both arrows share one position and keep the z of arrow.
	            switch (Dir)
	            {
	                case DIRS.LeftUP:
	                    arrow.transform.localPosition = new Vector3(-330.0f, 133f, arrow.transform.localPosition.z);
	                    arrow1.transform.localPosition = new Vector3(-330.0f, 133f, arrow.transform.localPosition.z);
	                    // Rotate adds to the current rotation rather than setting it, so this
	                    // block must run once; a 180 turn about Y mirrors the sprite horizontally
	                    // and 70 about Z tilts it.
	                    arrow.transform.Rotate(new Vector3(0, 180.0f, 70.0f), Space.Self);
	                    arrow1.transform.Rotate(new Vector3(0, 180.0f, 70.0f), Space.Self);


	                    break;
	                case DIRS.RightUp:
	                    arrow.transform.localPosition = new Vector3(-97.0f, 133f, arrow.transform.localPosition.z);
	                    arrow1.transform.localPosition = new Vector3(-97.0f, 133f, arrow.transform.localPosition.z);
	                    arrow.transform.Rotate(new Vector3(0, 0, 70.0f), Space.Self);
	                    arrow1.transform.Rotate(new Vector3(0, 0, 70.0f), Space.Self);
	                    break;
	                case DIRS.LeftDown:
	                    arrow.transform.localPosition = new Vector3(-330.0f, 83f, arrow.transform.localPosition.z);
	                    arrow1.transform.localPosition = new Vector3(-330.0f, 83f, arrow.transform.localPosition.z);
	                    arrow.transform.Rotate(new Vector3(0, 180.0f, 0), Space.Self);
	                    arrow1.transform.Rotate(new Vector3(0, 180.0f, 0), Space.Self);

	                    break;
	                case DIRS.RightDown:
	                    arrow.transform.localPosition = new Vector3(-97.0f, 83f, arrow.transform.localPosition.z);
	                    arrow1.transform.localPosition = new Vector3(-97.0f, 83f, arrow.transform.localPosition.z);
	                    // A zero rotation leaves the sprite as authored, so RightDown and the
	                    // fallback keep the original facing.
	                    arrow.transform.Rotate(new Vector3(0, 0, 0.0f), Space.Self);
	                    arrow1.transform.Rotate(new Vector3(0, 0, 0.0f), Space.Self);
	                    break;
	                default:
	                    arrow.transform.localPosition = new Vector3(-97.0f, 83f, arrow.transform.localPosition.z);
	                    arrow1.transform.localPosition = new Vector3(-97.0f, 83f, arrow.transform.localPosition.z);
	                    arrow.transform.Rotate(new Vector3(0, 0, 0.0f), Space.Self);
	                    arrow1.transform.Rotate(new Vector3(0, 0, 0.0f), Space.Self);
	                    break;
	            }

	            // Started in the same callback after placement and rotation, so the first echo
	            // round begins from the turned sprites.
	            Coroutine.DispatchService(ShowEffect(), gameObject);

	        }));

	}
   IEnumerator ShowEffect()
    {

        while(true)
        {
            // Per second of Time.deltaTime, the echoes lose 1.5 of alpha and grow 50 units on each
            // scale axis.
            float colorSpeed = 1.5f;
            float scaleSpeed = 50.0f;

            // Each round resets the echoes to a fixed start size, 229 by 71 and 44 by 50, because
            // the previous round left them enlarged.
            prompt1.transform.localScale = new Vector3(229, 71, 1);
            arrow1.transform.localScale = new Vector3(44, 50, 1);

            // Puts arrow1 back at the Dir corner with z 0, undoing the previous round's drift; the
            // coordinates match Start.
            switch (Dir)
            {
                case DIRS.LeftUP:
                     arrow1.transform.localPosition = new Vector3(-330.0f, 133, 0);
                    break;
                case DIRS.RightUp:
                    arrow1.transform.localPosition = new Vector3(-97.0f, 133, 0);
                    break;
                case DIRS.LeftDown:
                    arrow1.transform.localPosition = new Vector3(-330.0f, 83, 0);
                    break;
                case DIRS.RightDown:
                    arrow1.transform.localPosition = new Vector3(-97.0f, 83, 0);
                    break;
                default:
                    arrow1.transform.localPosition = new Vector3(-97.0f, 83, 0);
                    break;

            }

            // The base sprites drop to half opacity while the opaque echoes sit over them.
            prompt.alpha = 0.5f;
            arrow.alpha = 0.5f;
            prompt1.gameObject.SetActive(true);
            // The echo colors copy the base RGB with alpha 1, so retinting prompt or arrow also
            // retints the echoes.
            prompt1.color = new Color(prompt.color.r, prompt.color.g, prompt.color.b, 1);

            arrow1.gameObject.SetActive(true);
            arrow1.color = new Color(arrow.color.r, arrow.color.g, arrow.color.b,1);

            // Only prompt1's alpha ends the loop, but arrow1 starts at the same alpha and loses
            // the same amount per pass, so both reach zero together. At speed 1.5 this takes about
            // 0.67 seconds of summed deltaTime, during which each scale axis grows by about 33
            // units.
            while (prompt1.color.a > 0)
            {
            
                prompt1.color = new Color(prompt.color.r, prompt.color.g, prompt.color.b, prompt1.color.a - Time.deltaTime * colorSpeed);
                prompt1.transform.localScale = new Vector3(prompt1.transform.localScale.x + Time.deltaTime * scaleSpeed,
                                                           prompt1.transform.localScale.y + Time.deltaTime * scaleSpeed,
                                                           prompt1.transform.localScale.z + Time.deltaTime * scaleSpeed);
                arrow1.color = new Color(arrow.color.r, arrow.color.g, arrow.color.b, arrow1.color.a - Time.deltaTime * colorSpeed);
                arrow1.transform.localScale = new Vector3(arrow1.transform.localScale.x + Time.deltaTime * scaleSpeed,
                                                           arrow1.transform.localScale.y + Time.deltaTime * scaleSpeed,
                                                           arrow1.transform.localScale.z + Time.deltaTime * scaleSpeed);
                switch (Dir)
                {
                    case DIRS.LeftUP:
                        // The echo arrow drifts at half the scale rate, 25 units per second on
                        // each axis, toward its corner. The fixed 0.3 per pass pulls y back, so at
                        // 60 frames per second a step of about 0.42 leaves a net y change of about
                        // 0.12.
                        arrow1.transform.localPosition = new Vector3(arrow1.transform.localPosition.x - Time.deltaTime * scaleSpeed / 2,
                                                           arrow1.transform.localPosition.y + Time.deltaTime * scaleSpeed / 2- 0.3f,
                                                           arrow1.transform.localPosition.z);
                        break;
                    case DIRS.RightUp:
                        arrow1.transform.localPosition = new Vector3(arrow1.transform.localPosition.x + Time.deltaTime * scaleSpeed / 2,
                                                          arrow1.transform.localPosition.y + Time.deltaTime * scaleSpeed / 2 - 0.3f,
                                                          arrow1.transform.localPosition.z);
                        break;
                    case DIRS.LeftDown:
                        arrow1.transform.localPosition = new Vector3(arrow1.transform.localPosition.x - Time.deltaTime * scaleSpeed / 2,
                                                           arrow1.transform.localPosition.y - Time.deltaTime * scaleSpeed / 2 + 0.3f,
                                                           arrow1.transform.localPosition.z);
                        break;
                    case DIRS.RightDown:
                        arrow1.transform.localPosition = new Vector3(arrow1.transform.localPosition.x + Time.deltaTime * scaleSpeed / 2,
                                                          arrow1.transform.localPosition.y - Time.deltaTime * scaleSpeed / 2 + 0.3f,
                                                          arrow1.transform.localPosition.z);
                        break;
                    default:
                        arrow1.transform.localPosition = new Vector3(arrow1.transform.localPosition.x + Time.deltaTime * scaleSpeed / 2,
                                                           arrow1.transform.localPosition.y - Time.deltaTime * scaleSpeed / 2 + 0.3f,
                                                           arrow1.transform.localPosition.z);
                        break;
                }
                    // Yields once per pass, so the fade advances over time instead of finishing
                    // within one call.
                    yield return null;
            }

            // The echoes are hidden once they are invisible, before the base sprites recover.
            prompt1.gameObject.SetActive(false);
            arrow1.gameObject.SetActive(false);
            float alpha = 0.5f;
            // Raises base alpha from 0.5 in steps of 0.1 with a WaitForMSeconds(20) pause per
            // step, about six steps in all.
            while (alpha <= 1.0f)
            {
                prompt.alpha = alpha;
                arrow.alpha = alpha;
                yield return new WaitForMSeconds(20);
                alpha += 0.1f;
                
            }
            // Sets exactly 1 after the ramp, because summing 0.1 in floating point can overshoot
            // 1.0 and skip the last step.
            prompt.alpha = 1.0f;
            arrow.alpha = 1.0f;
            // Holds the fully visible cue before the next round begins.
            yield return new WaitForMSeconds(800);
        }
     
    }
}

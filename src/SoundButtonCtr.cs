/*
 * Toggles game sound from a button and keeps a flag object visible while sound is off. Turning
 * sound back on restarts the music that fits the current scene.
 */
using UnityEngine;
using Logic;

public class SoundButtonCtr : MonoBehaviour 
{
    public GameObject flag;

	// Use this for initialization
	void Start () 
    {
        Scheduler.Call(delegate
        {
            GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
            {
                SoundPlay.Enable = !SoundPlay.Enable;
                Redraw();

                if (SoundPlay.Enable)
                {
                    // Both instance scenes use InstanceM's own sound; every other scene plays the
                    // file mapped to its scene name, with both flags set to true.
                    if (SceneM.CurrScene == "Instance" || SceneM.CurrScene == "TaskInstance")
                    {
                        InstanceM.PlayInstanceSound();
                    }
                    else
                    {
                        SoundPlay.Play(SoundPlay.GetSoundFile(SceneM.CurrScene), true, true);
                    }
                }
            };

            Redraw();

            return;
        });
	}

    private void Redraw()
    {
        // Without a flag object there is nothing to show.
        if (flag == null)
        {
            return;
        }

        flag.SetActive(!SoundPlay.Enable);
    }
}

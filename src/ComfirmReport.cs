/*
 * Turns this GameObject into a click target: while Logic.InstanceM.IsShowGamble is set, a click
 * opens the InstanceRaffle full-screen view, otherwise it sets that flag and shows the world map.
 * Either way the click then destroys target or the nearest enclosing UIPanel.
 */
using UnityEngine;

public class ComfirmReport : MonoBehaviour
{
    public GameObject target;
    private UIEventListener listener;

    public static ComfirmReport instance;

    void Awake()
    {
        // The last component to run Awake is the one held in the static field.
        instance = this;
    }

    void Start()
    {
        Scheduler.Call(delegate
        {
            listener = UIEventListener.Get(gameObject);
            if (listener)
            {
                listener.onClick += OnClickEventHandler;
            }

            gameObject.AddComponent<CButtonLightEffect>();
            gameObject.AddComponent<ButtonClickEffect>();
        });
    }

    private void OnClickEventHandler(GameObject go)
    {
        if (Logic.InstanceM.IsShowGamble)
        {
            // Looks the view up by name to avoid opening a second raffle. The name set below is
            // what this lookup matches.
            if (GameObject.Find("InstanceRaffle") == null)
            {
              
                FullScreenUICtr.Open("prefabs/instance/InstanceRaffle", delegate(GameObject prefab)
                {
                    var root = FullScreenHardPoint.instance.gameObject;
                    Logic.InstanceM.isOnReporting = false;

                    var instance = GameObjectLoader.Instantiate(prefab, root.transform);

                    instance.name = "InstanceRaffle";
                });

            }
        }
        else
        {
            // With the flag now set, the next click takes the raffle branch.
            Logic.InstanceM.IsShowGamble = true;
            WorldMapControl.Show();

        }


        // Runs after either branch. With no target assigned, the whole enclosing panel is
        // destroyed, or nothing if none is found.
        if (target != null)
        {
            Destroy(target);
        }
        else
        {
            UIPanel ancestry = NGUITools.FindInParents<UIPanel>(gameObject);

            if (ancestry != null)
            {
                Destroy(ancestry.gameObject);
            }
        }


    }

}

/*
 * A bobbing next-page button for menu dialogs. It starts hidden, and Show stores the menu item and
 * reveals it. A click on bg or the Escape key then sends that item to MenuM; the button hides
 * itself afterwards, or closes the whole menu when the item's type is "close".
 */
using UnityEngine;
using System.Collections;
using Logic.LPC;
using Logic;


public class NextPageButton : MonoBehaviour {

    const float zOffset = 10.0f;
	
	public GameObject bg;
	
	Vector3 localStartPos;
	
	/// <summary>
	/// Starts as an empty mapping, so a click before Show selects nothing.
	/// </summary>
	LPCValue itemArg = LPCValueFactory.CreateMapping();
	
	public GameObject anim;

    void Awake()
    {
        gameObject.SetActive(false);
    }
	
	void Start()
	{
		Scheduler.Call(delegate() {

		    CButton bgBtn = bg.GetComponent<CButton>();
		    bgBtn.ClickHandler += ClickHandler;
        
            localStartPos = new Vector3(gameObject.transform.localPosition.x,
                gameObject.transform.localPosition.y,
                gameObject.transform.localPosition.z);

            });
	}
	
	void Update()
	{
		Scheduler.Call(delegate() {
            // PingPong moves z between 0 and zOffset at 50 units per second, so the button bobs up
            // to 10 units above the y recorded in Start.
            float z = Mathf.PingPong(Time.time * 50.0f, zOffset);
            transform.localPosition = new Vector3(transform.localPosition.x,
                localStartPos.y + z,
                transform.localPosition.z);
		   		
            if (Input.GetKeyDown(KeyCode.Escape))
                OnClick();
        });
	}
	
	void OnClick()
	{
		ClickHandler(gameObject);
	}
	
	void ClickHandler(GameObject ob)
	{ 
	    if (itemArg != null && itemArg.AsMapping != null && itemArg.AsMapping.Count > 0)
	    {
            MenuM.SelectMenuItem(itemArg);	    
	    }
		
        // The close check runs after selection, so a close item is sent to MenuM and also ends the
        // menu, rather than only hiding this button.
        if (itemArg.AsMapping["type"] != null && itemArg.AsMapping["type"].AsString == "close")
        {
            MenuFactory.HideMenu();
            return;
        }
		
		gameObject.SetActive(false);
	}

	System.Collections.IEnumerator _go()
	{
		Vector4 r = anim.GetComponent<UIPanel>().clipRange;
		while(anim.GetComponent<UIPanel>().clipRange.w>0)
        {
            Debug.Log("anim.GetComponent<UIPanel>().clipRange.w = " + anim.GetComponent<UIPanel>().clipRange.w);
            anim.GetComponent<UIPanel>().clipRange = new Vector4(r.x,r.y,r.z,r.w-Time.deltaTime);
			yield return 0;
		}
	}
	
	public void Show(LPCValue item)
   {
        itemArg = item;
        gameObject.SetActive(true);
   }

}

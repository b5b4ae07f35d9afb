/*
 * Shows a purchase dialog for an array of reward mappings. ShowReward instantiates the prefab
 * under the Model object and passes the array to SetReward. SetReward names and prices the first
 * entry and lays out one BuyDialogItem per entry in a centered row. Awake wires the buttons so the
 * count stepper stays within minNum and maxNum, and every exit button destroys the dialog.
 */
using UnityEngine;
using Logic.LPC;
using System;
using System.Security.Cryptography;

public class BuyDialog : MonoBehaviour {

	public GameObject item;
	public Transform panel;
	public CButton confirmBtn;
	public CButton cancelBtn;
	public CButton closeBtn;
	public CButton leftBtn;
	public CButton righttn;
	public UILabel label1;
	public UILabel label2;
	public UILabel countLabel;

	/// <summary>
	/// Starting x for a row of one to four items, indexed by count - 1; with 90 spacing a count of
	/// 2 yields -45 and 45.
	/// </summary>
	int[] firstPos = new int[]{0,-45,-90,-135};
	
	public LPCValue data;
	int cruNum = 1;
	int minNum = 1;
	int maxNum = 99;
	public static void ShowReward(LPCValue result)
	{
		GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/buyDialog");
		GameObject ob = GameObjectLoader.InstantiateLayer(prefab,GameObject.Find("Model").transform);
		ob.GetComponent<BuyDialog>().SetReward(result);
	}

	void Awake()
	{
		Scheduler.Call(()=>{
		countLabel.text = string.Format(L.BuyDialogCS_3, cruNum);
		confirmBtn.ClickHandler += (sender)=>{
			BuyGoods(cruNum);
			Destroy(gameObject);
		};
		cancelBtn.ClickHandler += (sender)=>{
			Destroy(gameObject);
		};
		closeBtn.ClickHandler += (sender)=>{
			Destroy(gameObject);
		};
		leftBtn.ClickHandler += (sender)=>{
			// The stepper keeps cruNum within 1..99; presses past either limit leave the count and
			// label unchanged.
			if(cruNum <= minNum)
				return;
			cruNum -= 1;
			countLabel.text = string.Format(L.BuyDialogCS_3, cruNum);
		};
		righttn.ClickHandler += (sender)=>{
			if(cruNum >= maxNum)
				return;
			cruNum += 1;
			countLabel.text = string.Format(L.BuyDialogCS_3, cruNum);
		};
		});
	}
	
	void BuyGoods(int num)
	{
	}
	
	public void SetReward(LPCValue reward)
	{
		Vector3 firstItemPos = item.transform.localPosition;
		int count = reward.AsArray.Count;
		// An empty array closes the dialog without showing anything.
		if(count <= 0)
		{
			Destroy(gameObject);
			return;
		}
		data = reward.AsArray[0];
		label1.text = String.Format("{0}{1}","[b6ff83]",reward.AsArray[0].AsMapping["name"].AsString);
		// The second price is 80 percent of the first, truncated to int: 99 becomes 79.
		label2.text = String.Format(L.BuyDialogCS_2,"[d9d9d9]",reward.AsArray[0].AsMapping["price"].AsInt,"[b6ff83]",(int)(reward.AsArray[0].AsMapping["price"].AsInt * 0.8),"[df624d]");
		for(int i = 0 ; i < count ; i ++)
		{
			GameObject ob = GameObjectLoader.InstantiateLayer(item,panel);
			ob.SetActive(true);
			ob.transform.localPosition = new Vector3(firstPos[count - 1] + 90 * i,firstItemPos.y,firstItemPos.z);
			ob.GetComponent<BuyDialogItem>().SetItem(reward.AsArray[i]);
		}
	}
}

public class BuyDialogItem : MonoBehaviour{

	public UITexture icon;
	public GameObject itemFrame;
	public GameObject petFrame;
	
	public void SetItem(LPCValue bonus)
	{
		// Non-mapping or empty values are ignored; only the item type shows its frame and loads
		// its icon, and the download callback checks icon for null before assigning the texture.
		if(!bonus.IsMapping || bonus.AsMapping.Count == 0)
			return;
		string type = bonus.AsMapping["type"].AsString;
		if(type == "item")
		{
			itemFrame.SetActive(true);
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(bonus.AsMapping["icon"].AsString),(texture)=>{
				if(icon != null)
					icon.mainTexture = texture as Texture;
			},ResourceCtr.PRIORITY.NORMAL,0);
		}
	}

}

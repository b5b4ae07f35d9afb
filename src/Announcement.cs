/*
 * Shows an announcement popup whose layout is described by XML. Start keeps the panel hidden. It
 * then takes XML from Logic.ActivityM.GetTempAnnouncement, or otherwise downloads it from the
 * configured announcement URL. Non-empty XML reveals the panel and goes to SetAnnouncement, which
 * passes each child of the root element to PerseXml. PerseXml instantiates a title, content or
 * image prefab under labels for each child. Image textures arrive asynchronously through
 * DownLoadImage.
 */
using System.Xml;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Announcement : MonoBehaviour
{

	public UILabel title;
	public UITexture image;
	
	public GameObject labels;
	public GameObject button;
	public GameObject panel;
	
	public GameObject titlePrefab;
	public GameObject contentPrefab;
	public GameObject imagePrefab;
	
	static Dictionary<string,int> byu;
	
	List<AnnouncementItem> items = new List<AnnouncementItem>();
	
	void Awake()
	{
		title.text = "[ffc75a]活动公告";
		
		button.GetComponentInChildren<UILabel>().text = "确 认";
		// The confirm button destroys the whole popup object, not just the panel.
		button.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
		{
			DestroyObject(gameObject);
		};
	}
	
	IEnumerator Start()
	{
		// The panel stays hidden unless non-empty XML arrives, so an empty download shows nothing.
		panel.SetActive (false);
		yield return null;
		string xml = Logic.ActivityM.GetTempAnnouncement();
		if (!string.IsNullOrEmpty(xml)) {
			panel.SetActive(true);
			SetAnnouncement(xml);
		} else {
			WWW www = new WWW(Logic.GameSetting.GetAnnouncementUrl());
			// The request is already running; the coroutine waits for scene loading, then for the
			// download, then one more second.
			while(SceneM.IsLoading){
				yield return null;
			}
			while(!www.isDone){
				yield return null;
			}
			yield return new WaitForSeconds (1.0f);
			if(!string.IsNullOrEmpty(www.text)){
				panel.SetActive (true);
				SetAnnouncement(www.text);
			}
		}
	
	}
	
	public void SetAnnouncement(string data)
	{
		print (data);
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, external resources referenced by the document, such as DTDs, are not
		// fetched.
		xmldoc.XmlResolver = null;
		
		xmldoc.LoadXml(data);
		
		XmlNode xn = xmldoc.SelectSingleNode("Announcement");
		
		XmlNodeList nodeList = xn.ChildNodes;
		
		foreach(XmlNode node in nodeList)
		{
			PerseXml(node);
		}
	}
	
	void PerseXml(XmlNode node)
	{
		XmlElement xe = node as XmlElement;
		
		string type = xe.GetAttribute("Type");
		// Height is negated, so Height="120" puts the item at local y -120. Items stack downward
		// while x and z keep the prefab's values. A missing or non-numeric Height makes int.Parse
		// throw.
		int height = - int.Parse (xe.GetAttribute ("Height"));
		Vector3 position = Vector3.zero;
		// Elements with any other Type create nothing.
		switch(type)
		{
		case "Title":
			GameObject title = GameObjectLoader.InstantiateLayer(titlePrefab,labels.transform);
			title.SetActive(true);
			position = title.transform.localPosition;
			title.transform.localPosition = new Vector3 (position.x, height, position.z);
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement ce = child as XmlElement;
				if(child.Name == "Label")
				{
					title.GetComponentInChildren<UILabel>().font = Resources.Load<GameObject>("font/youyuan18").GetComponent<UIFont>();
					title.GetComponentInChildren<UILabel>().text = ce.InnerText;
				} 
			}
			break;
		case "Content":
			GameObject content = GameObjectLoader.InstantiateLayer(contentPrefab,labels.transform);
			content.SetActive(true);
			position = content.transform.localPosition;
			content.transform.localPosition = new Vector3 (position.x, height, position.z);
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement ce = child as XmlElement;
				if(child.Name == "Label")
				{
					content.GetComponentInChildren<UILabel>().text = ce.InnerText;
				}
			}
			break;
		case "Image":
			GameObject image = GameObjectLoader.InstantiateLayer(imagePrefab,labels.transform);
			image.SetActive(true);
			position = image.transform.localPosition;
			image.transform.localPosition = new Vector3 (position.x, height, position.z);
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement ce = child as XmlElement;
				if(child.Name == "Url")
				{
					StartCoroutine(DownLoadImage(image,child.InnerText));
				} 
				else if(child.Name == "Click")
				{
					
					// Copying the text into a local gives each click handler its own link.
					string url = child.InnerText;
					image.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
					{
						Application.OpenURL(url);
					};
				}
			}
			break;
		default:
			break;
		}
	}

	IEnumerator DownLoadImage(GameObject image,string url)
	{
		// When a temporary announcement exists, a fixed resource path is loaded and the url
		// argument is not used.
		if (!string.IsNullOrEmpty (Logic.ActivityM.GetTempAnnouncement ())) {
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/activity_image",
			                     delegate(Object ob) {
				// The callback may run after the popup is destroyed; Unity's null check then skips
				// it.
				if(image == null){
					return;
				}
				UITexture tex = image.GetComponentInChildren<UITexture>();
				tex.mainTexture = ob as Texture;
				tex.MakePixelPerfect();
			}, ResourceCtr.PRIORITY.NORMAL, 0);
		} else {
			WWW www = new WWW(url);
			while (!www.isDone) {
				yield return null;
			}
			if (www.texture != null) {
				UITexture tex = image.GetComponentInChildren<UITexture> ();
				tex.mainTexture = www.texture;
				tex.MakePixelPerfect();
			}
		}
	}

}

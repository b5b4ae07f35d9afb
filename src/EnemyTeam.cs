/*
 * Builds one row of enemy avatars. Each FillTheTeam overload instantiates head prefabs under this
 * object and loads their icons asynchronously by class id. The single-class overloads also set the
 * count label. SetRedColor and SetBlueColor choose which background sprite shows, and SetTeamName
 * fills the name label.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// 敌人的队伍，支持多个头像显示
/// </summary>
public class EnemyTeam : MonoBehaviour {
	LPCMapping enemyMapping;

	public GameObject headPrefab;
	
	public UILabel nameLabel;   //NPC名
	public UILabel countLabel;  //头像旁边显示多少

	public UISprite blue;
	public UISprite red;
	
	public Vector3  startPos;   //NPC最左边的头像的坐标
	public float distance;      //头像间距离
	public float depth = 1f;    //相邻头像重叠
	
	
	/// <summary>
	/// 填充头像列表
	/// </summary>
	/// <param name="array">LPCArray.</param>
	public void FillTheTeam (LPCArray array)
	{
		if (array == null) {
			return;
		}
		
		for (int i = 0; i < array.Count; i++) {
			countLabel.text = 	string.Empty;

			GameObject head = GameObjectLoader.InstantiateLayer (headPrefab, gameObject.transform);
			head.SetActive (true);
			Vector3 s = head.transform.localPosition;
			// Each extra head shifts left by distance and its z grows by depth. With distance 30,
			// the head at i = 2 sits 60 units left of the prefab position.
			head.transform.localPosition = new Vector3 (s.x - i * distance, s.y, s.z + i * depth);
			SetTexture (array [i].AsInt, head);
		}
	}
	
	public void FillTheTeam (LPCValue v)
	{
		if (v == null) {
			return;
		}
		
		if (v.AsMapping == null || v.AsMapping.Count <= 0) {
			return;
		}
		
		int classId = 0;
		int count = 0;
		// Only the first key of the mapping is used; the loop breaks after reading its class id
		// and count.
		foreach (int key in v.AsMapping.Keys) {
			classId = key;
			count = v.AsMapping[key].AsInt;
			break;
		}
	
		GameObject head = GameObjectLoader.InstantiateLayer (headPrefab, gameObject.transform);
		head.SetActive (true);
		SetTexture (classId, head);
		SetCount (count);
	}
	
	public void FillTheTeam (int classid, int count)
	{
		
		GameObject head = GameObjectLoader.InstantiateLayer (headPrefab, gameObject.transform);
		head.SetActive (true);
		SetTexture (classid, head);
		SetCount (count);
	}
	
	public void SetTeamName (string name)
	{
		nameLabel.text = name;
	}
	
	public void SetRedColor ()
	{		
		blue.gameObject.SetActive (false);
		
		red.gameObject.SetActive (true);
		
	}
	public void SetBlueColor ()
	{		
		blue.gameObject.SetActive (true);
		
		
		red.gameObject.SetActive (false);
	}
	
	private void SetTexture (int classId, GameObject head)
	{
		ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(classId), delegate(UnityEngine.Object ob) {
			// The download finishes later, so the head may already be destroyed or lack its
			// "Texture" child; in either case the result is dropped.
			if(head==null || head.transform.FindChild ("Texture")==null)
			{
				return;
			}
			UITexture texture = head.transform.FindChild ("Texture").GetComponent<UITexture> ();
			if(ob!=null && texture!=null) {
				texture.mainTexture = ob as Texture;
			}
		});
	}

	private void SetCount (int count)
	{
		// A count of 3 shows as "*3".
		countLabel.text = string.Format ("*{0}", count);
	}
}

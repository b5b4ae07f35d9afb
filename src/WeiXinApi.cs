/*
 * Forwards WeChat share requests from Unity to a Java class on Android. Awake must run first: it
 * sets the static instance, then loads and initializes the Java class that every static share
 * method calls. OnWeChatResp parses the share result string and shows its errcode.
 */
using UnityEngine;
using System;
using Logic;

public sealed class WeiXinApi : MonoBehaviour 
{
	public delegate void WeiXinApiResult(object r);//定义一个给外面的回调

	public static WeiXinApi instance;
	private static AndroidJavaClass wxJava;

	private void Awake()
	{
		instance = this;

		if (wxJava == null)
			wxJava = new AndroidJavaClass("com.wellevel.www.wechat.wxapi.WXShare");
		wxJava.CallStatic("Init");
		Debug.Log("开始初始化微信");
	}

	//分享文本
	public static void ShareText(bool shareFriendCircle, string text)
	{
		wxJava.CallStatic("ShareText", shareFriendCircle, text);
	}

	//截屏分享
	public static void ShareScreenshot(bool shareFriendCircle, Rect rect)
	{
		// The texture size truncates the rect's float width and height, and ReadPixels copies that
		// screen area from the current render target.
		Texture2D tmpTexture2D = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		tmpTexture2D.ReadPixels(rect, 0, 0);
		tmpTexture2D.Apply();

		byte[] textureByte = tmpTexture2D.EncodeToPNG();

		ShareImgBit(shareFriendCircle, textureByte);
	}

	//分享图片数据
	public static void ShareImgBit(bool shareFriendCircle, byte[] bitmap)
	{
		wxJava.CallStatic("ShareImgBit", shareFriendCircle, bitmap);
	}

	//分享图片
	public static void ShareImgPath(bool shareFriendCircle, string path)
	{
		wxJava.CallStatic("ShareImgPath", shareFriendCircle, path);
	}

	//分享图片的地址
	public static void ShareImgUrl(bool shareFriendCircle, string url)
	{
		wxJava.CallStatic("ShareImgUrl", shareFriendCircle, url);
	}

	public static void ShareLink(bool shareFriendCircle, string url, string title, string description, byte[] img)
	{
		wxJava.CallStatic("ShareWebPage", shareFriendCircle, url, title, description, img);
	}

	#region 与微信通信部分
	//微信分享结果
	public void OnWeChatResp(string message) 
	{
		Debug.LogWarning("Share finish，返回结果：" + message);
		// The message is expected as key=value pairs joined by &; for example "errcode=0&x=1"
		// gives errCode "0".
		string[] strList = GameUtil.Explode(message, "&");

		string errCode = string.Empty;
		foreach (string str in strList)
		{
			int _equalIndex = str.IndexOf("=");
			string _key = str.Substring(0, _equalIndex);
			string _value = str.Substring(_equalIndex + 1);
			// If errcode repeats, the last value wins; if it is absent, the alert shows an empty
			// code.
			if (_key == "errcode")
			{
				errCode = _value;
			}
		}

		App.alart.Show("share result is :" + errCode.ToString());
	}
	#endregion
}

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// UniWebView provider class for helper functions.
/// </summary>
public class UniWebViewHelper
{
	/// <summary>
	/// Determine if running on a retina ios device and returns a value indicating the result.
	/// </summary>
	public static bool RunningOnRetinaIOS ()
	{
		return false;
	}
}

/// <summary>
/// UniWebView component.
/// </summary>
public class UniWebView : MonoBehaviour
{
}


/// <summary>
/// Edge insets for the WebView.
/// </summary>
[Serializable]
public class UniWebViewEdgeInsets
{	
	/// <summary>
	/// The top edge.
	/// </summary>
	public int top;
	
	/// <summary>
	/// The left edge.
	/// </summary>
	public int left;
	
	/// <summary>
	/// The bottom edge.
	/// </summary>
	public int bottom;
	
	/// <summary>
	/// The right edge.
	/// </summary>
	public int right;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="UniWebViewEdgeInsets"/> class.
	/// </summary>
	/// <param name="aTop">Top.</param>
	/// <param name="aLeft">Left.</param>
	/// <param name="aBottom">Bottom.</param>
	/// <param name="aRight">Right.</param>
	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
	
	public override int GetHashCode() {
		// Sums the four edges, so different insets can share a hash; (1,2,3,4) and (4,3,2,1) both
		// give 10. Equals still tells them apart.
		return (top + left + bottom + right).GetHashCode();
	}
	
	public override bool Equals(object obj) {
		// Requires the exact same runtime type, so a subclass instance never equals a base one.
		if (obj == null || GetType() != obj.GetType()) {
			return false;
		}
		
		var other = (UniWebViewEdgeInsets)obj;
		return (top == other.top) && (left == other.left) && (bottom == other.bottom) && (right == other.right);
	}

	public static bool operator == (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		return object.Equals(inset1, inset2);
	}
	
	public static bool operator != (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		return !object.Equals(inset1, inset2);
	}
}

public struct UniWebViewMessage {
	
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }
	
	public UniWebViewMessage(string rawMessage) {
		// Text before the first '?' is the path, so "close?id=3" gives path "close". Only the part
		// after the first '?' is parsed for arguments.
		var components = rawMessage.Split(new []{"?"[0]});
		path = components[0];
		args = new Dictionary<string, string>();
		if (components.Length > 1) {
			var argPairs = components[1].Split(new []{"&"[0]});
			foreach(var pair in argPairs) {
				var keyValue = pair.Split(new []{"="[0]});
				// Pairs without '=' are dropped, and a repeated key keeps its last value. Only
				// values are unescaped, not keys.
				if (keyValue.Length > 1) {
					args[keyValue[0]] = WWW.UnEscapeURL(keyValue[1]);
				}
			}
		}
	}
}

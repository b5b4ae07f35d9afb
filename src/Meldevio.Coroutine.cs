using UnityEngine;
using System.Collections;

namespace Meldevio
{
	/// <summary>
	/// The Coroutine service under the namespace some Logic files name; it is the global Coroutine
	/// (src/Coroutine.cs), so work dispatched here runs in the same queue.
	/// </summary>
	public static class Coroutine
	{
		public static YCCoroutine DispatchService(IEnumerator c, GameObject owner = null, CoroutineErrorCallback f = null, string name = "")
		{
			return global::Coroutine.DispatchService(c, owner, f, name);
		}
	}
}

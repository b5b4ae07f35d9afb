using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One coroutine run by Coroutine (src/Coroutine.cs). Each Step resumes the routine once, unless it
/// waits on an IYYieldInstruction (WaitForMSeconds, YCCoroutine) or AsyncOperation that is not done yet.
/// A yielded IEnumerator (a nested routine, or a WWW) runs inside this context until it ends; any other
/// yielded value waits one Step.
/// </summary>
public class YCContext {
	
	public string name;
	public string trace;//派发时的调用栈
	
	private Stack<IEnumerator> routines = new Stack<IEnumerator>();
	private object wait;
	private GameObject owner;
	private bool hasOwner = false;
	private CoroutineErrorCallback f;
	private bool finished = false;
	
	public YCContext(string name, IEnumerator c, GameObject owner, CoroutineErrorCallback f) {
		this.name = name;
		this.owner = owner;
		// As in YCCoroutine, a destroyed owner ends the context; one without an owner runs to its end.
		this.hasOwner = owner != null;
		this.f = f;
		if(c != null) routines.Push(c);
		else finished = true;
	}
	
	public bool IsFinished() {
		return finished || (hasOwner && owner == null);
	}
	
	public void Step() {
		if(IsFinished()) return;
		if(wait is IYYieldInstruction && !((IYYieldInstruction)wait).IsFinished()) return;
		if(wait is AsyncOperation && !((AsyncOperation)wait).isDone) return;
		wait = null;
		while(routines.Count > 0) {
			IEnumerator top = routines.Peek();
			if(!top.MoveNext()) {
				// the nested routine ended: its parent resumes in the same Step
				routines.Pop();
				continue;
			}
			object y = top.Current;
			if(y is IEnumerator) {
				routines.Push((IEnumerator)y);
				continue;
			}
			wait = y;
			return;
		}
		finished = true;
	}
	
	/// <summary>
	/// The routine threw: it ends here and the dispatcher's callback is told. Exceptions from the
	/// callback are logged, not rethrown.
	/// </summary>
	public void Error() {
		finished = true;
		routines.Clear();
		wait = null;
		Debug.LogError("coroutine '" + name + "' failed; dispatched at:\n" + trace);
		if(f != null) {
			try {
				f();
			} catch(Exception e) {
				Debug.LogError(e);
			}
		}
	}
}

/*
 * Handle returned by DispatchService. It reports finished when its context ends or is absent, or
 * when an owner GameObject was given and has since been destroyed. Error runs the optional
 * callback and logs any exception it throws.
 */
using UnityEngine;
using System;

public class YCCoroutine : IYYieldInstruction {
	
	private YCContext context;
	private GameObject owner;
	private bool hasOwner = false;
	private CoroutineErrorCallback f;
	
	public YCCoroutine(YCContext c, GameObject owner, CoroutineErrorCallback f) {
		this.context = c;
		this.owner = owner;
		this.hasOwner = owner != null;
		this.f = f;
	}
	
	public bool IsFinished() {
		return (hasOwner && owner == null) || context == null || context.IsFinished();
	}
	
	public void Error() {
		if(f != null) {
			try {
				f();
			} catch(Exception e) {
				Debug.LogError(e);
			}
		}
	}
}

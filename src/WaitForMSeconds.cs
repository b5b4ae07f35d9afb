/*
 * Yield instruction that finishes once Unity's Time.time passes a deadline given in milliseconds
 * at construction.
 */
using UnityEngine;

public class WaitForMSeconds : IYYieldInstruction {
	
	private float tick;
		
	public WaitForMSeconds(float msec) {
		this.tick = Time.time + (msec / 1000.0f);
	}
	
	public bool IsFinished() {
		return (Time.time >= tick);
	}
	
	public void Error() {}
	
}

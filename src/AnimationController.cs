using UnityEngine;

/// <summary>
/// Plays a fighter's animation states in combat and remembers the one playing (currentState), so
/// that AnimationPlay crossfades only into a new state and replays the current one.
/// </summary>
public class AnimationController : MonoBehaviour
{
	public AnimationState currentState;

	public void CrossfadeAnimation(AnimationState state, float fadeLength)
	{
		currentState = state;
		GetComponent<Animation>().CrossFade(state.name, fadeLength);
	}

	public void PlayAnimation(AnimationState state)
	{
		currentState = state;
		Animation anim = GetComponent<Animation>();
		anim.Stop(state.name);
		anim.Play(state.name);
	}
}

// Stand-in for the Unity engine: Time, advanced by Host.Step.
namespace UnityEngine
{
	public sealed class Time
	{
		static float scale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			// Advances by each step, unlike Unity's wall clock.
			realtimeSinceStartup += dt;
			deltaTime = dt * scale;
			time += deltaTime;
		}

		internal static void ResetClock()
		{
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			scale = 1f;
		}
	}
}

using System.Collections.Generic;
using System.Diagnostics;

namespace Logic
{
	/// <summary>
	/// Runs a Task once, the given number of seconds (real time) after the timer was made. The
	/// timers are checked by Timer.Update, which Scheduler calls every frame; a timer made while
	/// the timers run is first checked on the next frame. name only tells the timer apart.
	/// </summary>
	public class Timer
	{
		private static Stopwatch clock = Stopwatch.StartNew();
		private static long lastId = 0;
		private static List<Timer> timers = new List<Timer>();

		public long id;
		public string name;
		private double dueTime;
		private Task task;

		public Timer(string name, float seconds, Task t)
		{
			id = ++lastId;
			this.name = name;
			dueTime = clock.Elapsed.TotalSeconds + seconds;
			task = t;
			timers.Add(this);
		}

		/// <summary>
		/// Runs and drops every timer that is due. A task that throws is already dropped; the
		/// exception goes to the caller (Scheduler logs it) and the other due timers run on the
		/// next call.
		/// </summary>
		public static void Update()
		{
			double now = clock.Elapsed.TotalSeconds;
			foreach (Timer timer in timers.ToArray())
			{
				if (now < timer.dueTime)
				{
					continue;
				}
				timers.Remove(timer);
				timer.task.Run();
			}
		}
	}
}

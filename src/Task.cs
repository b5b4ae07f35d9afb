/// <summary>
/// A deferred call: a function together with the object given when the task was made. Whoever
/// holds the task (a Dbase trigger field, a connector wait, a Timer) runs it later with Run,
/// passing its own arguments as the list.
/// </summary>
public class Task
{
	public delegate void taskFunc(object para, object[] list);

	private taskFunc f;
	private object para;

	public Task(taskFunc f) : this(f, null)
	{
	}

	public Task(taskFunc f, object para)
	{
		this.f = f;
		this.para = para;
	}

	public static Task Make(taskFunc f)
	{
		return new Task(f);
	}

	/// <summary>
	/// Calls the function with the object given at construction and the arguments of this run.
	/// </summary>
	public void Run(params object[] list)
	{
		f(para, list);
	}
}

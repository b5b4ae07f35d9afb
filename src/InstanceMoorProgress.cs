using System.Collections;

/// <summary>
/// The wait of a wilderness (moor) search: after the search command is sent, the result is taken
/// up (the callback) once the search time has passed, in tenths of a second; 0 takes it at once.
/// </summary>
public static class InstanceMoorProgress
{
    public static void ShowMoorProgress(int delay, System.Action callback)
    {
        Coroutine.DispatchService(Wait(delay, callback), null, null, "InstanceMoorProgress");
    }

    private static IEnumerator Wait(int delay, System.Action callback)
    {
        if (delay > 0)
            yield return new WaitForMSeconds(delay * 100);
        if (callback != null)
            callback();
    }
}

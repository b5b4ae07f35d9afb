/// <summary>
/// Parameterless callbacks for a process that started, restarted, became a zombie or is about to
/// restart.
/// </summary>
public delegate void UWKProcessStartedDelegate ();
public delegate void UWKProcessRestartedDelegate ();
public delegate void UWKProcessZombifiedDelegate ();
public delegate void UWKProcessWillRestartDelegate ();

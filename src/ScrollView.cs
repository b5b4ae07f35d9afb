/// <summary>
/// Both handlers take no arguments, so subscribers read scroll state from the view itself.
/// </summary>
public delegate void ScrollInitEventHandler();
public delegate void ScrollPositionChangedEventHandler();

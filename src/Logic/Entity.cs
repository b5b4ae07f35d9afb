namespace Logic
{
    /// <summary>
    /// Hook for entity appear helper.
    /// </summary>
    public delegate void EntityAppearHook(Property o);
    /// <summary>
    /// Hook for entity disappear helper.
    /// </summary>
    public delegate void EntityDisappearHook(Property o);
}

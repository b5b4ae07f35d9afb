namespace Logic
{

    /// <summary>
    /// Receives only the rid string, so any other entity state must be looked up by the check
    /// itself.
    /// </summary>
    public delegate bool CheckDisappearRelease(string rid);

}

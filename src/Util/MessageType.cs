namespace belmeTix.AppCommon.Util
{
    //Note: This is the same as AuditAction we maintain it differntly because they needed a different data type

    /// <summary>
    /// This is what action the queue should take when processing the message (new, update, delete).
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Default no action
        /// </summary>
        None = 0,
        /// <summary>
        /// New record
        /// </summary>
        New = 1,
        /// <summary>
        /// Update record
        /// </summary>
        Update = 2,
        /// <summary>
        /// Delete record
        /// </summary>
        Delete=3,
    }

}

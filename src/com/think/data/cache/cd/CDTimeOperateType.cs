namespace com.think.data.cache.cd
{
    /// <summary>
    /// The values are stored in a byte, so they must stay within 0 to 255.
    /// </summary>
    public enum CDTimeOperateType : byte
    {
        REPAIR = 1
    }
}

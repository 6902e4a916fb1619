namespace ProtoBuf
{
    /// <summary>
    /// Used to hold particulars relating to nested objects. This is opaque to the caller - simply
    /// give back the token you are given at the end of an object.
    /// </summary>
    public struct SubItemToken
    {
        /// <summary>
        /// This field is readonly. Hand back the same token unchanged when the nested object ends.
        /// </summary>
        internal readonly int value;

        internal SubItemToken(int value)
        {
            this.value = value;
        }
    }
}

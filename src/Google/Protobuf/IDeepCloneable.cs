namespace Google.Protobuf
{
    /// <summary>
    /// Provides the ability to deep-clone a message.
    /// </summary>
    public interface IDeepCloneable<T>
    {
        T Clone();
    }
}

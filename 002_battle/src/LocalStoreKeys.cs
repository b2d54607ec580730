/// <summary>
/// Names keys for local storage; it holds one, DecomposeMagic.
/// </summary>
public enum LocalStoreKeys
{
    DecomposeMagic
}

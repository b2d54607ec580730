using UnityEngine;

/// <summary>
/// 允许encode后转换编码成文本字符串的数据, 这里仅仅用于PlayerPrefs
/// </summary>
public interface EncodeObject
{
    /// <summary>
    /// encode and decode must round-trip: decode takes back the text that encode produced.
    /// </summary>
    string encode();
    void decode(string cnt);
}

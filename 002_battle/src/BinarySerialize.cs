/*
 * Turns any serializable object into a byte array through BinaryFormatter and back; DeSerialize
 * expects bytes made by Serialize and casts the result to T.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class BinarySerialize  {
    /// <summary>
    /// 将数据转化为 byte[]
    /// </summary>
    public static byte[] Serialize<T>(T t)
    {
        MemoryStream ms = new MemoryStream();
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(ms, t);//将type对象序列化到ms数据流中
        return ms.ToArray();
    }
    /// <summary>
    /// 将byte[] 转化为需要的数据
    /// </summary>
    public static T DeSerialize<T>(byte[] objectByte)
    {
        T t;
        BinaryFormatter bf = new BinaryFormatter();
        t = (T)bf.Deserialize(new MemoryStream(objectByte));//将字节数组反序列化得到Type类，并转为type类型
        return t;
    }
}

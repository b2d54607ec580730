/*
 * Converts protobuf-net message objects to and from byte arrays. ProtobufHelperExt exposes the
 * same operations as extension methods, and each of them forwards to ProtobufHelper. Deserialize
 * and Merge read through a read-only MemoryStream over the first length bytes. When they fail,
 * they log through Unity's Debug.LogError and return a fallback value instead of throwing.
 * Serialize does not catch its errors.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using System;


public static class ProtobufHelperExt
{
    public static byte[] Serialize<T>(this T instance) where T : IExtensible
    {
        return ProtobufHelper.Serialize(instance);
    }

    public static T DeSerialize<T>(this byte[] MsgData)
    {
        return ProtobufHelper.DeSerialize<T>(MsgData);
    }

    public static T DeSerialize<T>(this byte[] MsgData, int length)
    {
        return ProtobufHelper.DeSerialize<T>(MsgData, length);
    }


    /// <summary>
    /// A null array returns the instance unchanged; otherwise the whole array is merged, using
    /// data.Length as the length.
    /// </summary>
    public static T Merge<T>(this T instance, byte[] data) where T : IExtensible
    {
        if (data == null)
        {
            return instance;
        }else
        {
            return ProtobufHelper.Merge(instance, data, data.Length);
        }
    }

    public static T Merge<T>(this T instance, byte[] data, int length) where T : IExtensible
    {
        return ProtobufHelper.Merge(instance, data, length);
    }

}
public class ProtobufHelper
{
    /// <summary>
    /// Reads the first length bytes onto instance through Serializer.Merge and returns the result.
    /// A null instance, null data or zero length returns instance without reading. On a failed read
    /// the error is logged and instance is returned, because instance_new starts out as instance.
    /// </summary>
    public static T Merge<T>(T instance, byte[] data, int length)
    {
        if (instance == null || data == null || length == 0)
        {
            return instance;
        }
        else
        {
            T instance_new = instance;
            try
            {
                // The stream is bounded to length bytes, so any bytes beyond length in a reused
                // buffer are ignored.
                using (MemoryStream ms = new MemoryStream(data, 0, length, false))
                {
                    instance_new = Serializer.Merge<T>(ms, instance);
                }
            }
            catch (Exception)
            {
                UnityEngine.Debug.LogError("Merge Failed Type:" + typeof(T) + ",message data size:" + ((data == null) ? 0 : length));
            }
            return instance_new;
        }
    }

    public static T DeSerialize<T>(byte[] MsgData)
    {
        return DeSerialize<T>(MsgData, MsgData.Length);
    }

    /// <summary>
    /// On failure this returns default(T), which is null for a class, so callers must check the
    /// result because no exception reaches them.
    /// </summary>
    public static T DeSerialize<T>(byte[] MsgData,int length)
    {
        T instance = default(T);
        try
        {
            using (MemoryStream ms = new MemoryStream(MsgData,0,length,false))
            {
                instance = Serializer.Deserialize<T>(ms);
            }
        }
        catch (Exception)
        {
            Debug.LogError("DeSerialize catch exception, Response Type:" + typeof(T) + ",message data size:" + ((MsgData == null) ? 0 : length));
        }
        return instance;
    }

    /// <summary>
    /// Unlike the readers, a serialization error is not caught here and reaches the caller.
    /// </summary>
    public static byte[] Serialize<T>(T ProtoStruct)
    {
        byte[] byte_message = null;
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<T>(ms, ProtoStruct);
            // ToArray returns only the bytes that were written.
            byte_message = ms.ToArray();
        }
        return byte_message;
    }
}

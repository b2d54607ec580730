/*
 * Holds simple values as XOR-scrambled bytes, each member with its own random one-byte mask.
 * ConverToByte turns an int, long, float, double or string into bytes; a member XORs them with its
 * mask in SetValue and XORs them back into a scratch array in GetByte. BeanEncoderNoFields finds
 * members by Key and turns the restored bytes into a value of the member's Type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 
/// 这是一个简单的内存字段加密方式 原理是把原数据转换成 byte 值  然后和随机数做异或 
/// 得到最终的 byte 数据 
/// 
/// 加密后数据作为 byte 被保存内存中 
/// </summary>
public class BeanEncoderNoFieldsMemberTool
{
    /// <summary>
    /// 把数据转换成 byte 数组
    /// </summary>
    public static byte[] ConverToByte(Type type, object value)
    {
        if (type == typeof(int) || type == typeof(int))
        {
            return BitConverter.GetBytes(Convert.ToInt32(value));
        }
        else if (type == typeof(long))
        {
            return BitConverter.GetBytes(Convert.ToInt64(value));
        }
        else if (type == typeof(float))
        {
            return BitConverter.GetBytes(Convert.ToSingle(value));
        }
        else if (type == typeof(double))
        {
            return BitConverter.GetBytes(Convert.ToDouble(value));
        }
        else
        {
            // Any type not matched above is cast to string, so a value of another type throws
            // here.
            return Encoding.UTF8.GetBytes((string)value);
        }
    }
}
/// <summary>
/// 每一个简单属性的包装
/// </summary>
public class BeanEncoderNoFieldsMember
{
    /// <summary>
    /// 当前成员
    /// </summary>
    public string Key;
    /// <summary>
    /// 当前成员类型
    /// </summary>
    public Type Type;

    byte[] Bytes = new byte[0];
    byte[] BytesTemp = new byte[0];
    byte parm = 184;//此加密用到的数
    public BeanEncoderNoFieldsMember(string key, object value, Type type)
    {
        // Picks a mask from 0 to 255; it has to be set before SetValue below, because the bytes
        // are XORed with whatever parm holds at that moment and read back later with the same
        // value.
        this.parm = (byte)(UnityEngine.Random.value * 255);
        this.Key = key;
        this.SetValue(value, type);
        this.Type = type;
    }
    /// <summary>
    /// 与加密数做异或，直接修改传入的数组
    /// </summary>
    byte[] ConvertTo(byte[] bytes)
    {
        for (int i = 0, l = bytes.Length; i < l; i++)
        {
            bytes[i] = (byte)(bytes[i] ^ parm);
        }
        return bytes;
    }
    /// <summary>
    /// 与加密数做异或，结果写入临时数组
    /// </summary>
    byte[] ConvertFrom(byte[] bytes)
    {
        // BytesTemp must be as long as bytes, which SetValue keeps true by resizing it; the same
        // array is returned and overwritten on every call.
        for (int i = 0, l = bytes.Length; i < l; i++)
        {
            BytesTemp[i] = (byte)(bytes[i] ^ parm);
        }
        return BytesTemp;
    }
    /// <summary>
    /// 设置值
    /// </summary>
    public void SetValue(object value, Type type)
    {
        // Example with mask 0x0F: int 5 gives bytes 05 00 00 00 on a little-endian device, stored
        // as 0A 0F 0F 0F; GetByte XORs again and returns 05 00 00 00.
        Bytes = ConvertTo(BeanEncoderNoFieldsMemberTool.ConverToByte(type, value));
        if (Bytes.Length != BytesTemp.Length)
        {
            BytesTemp = new byte[Bytes.Length];
        }
    }

    public byte[] GetByte()
    {
        return ConvertFrom(Bytes);
    }
}
/// <summary>
/// 这个加密方式无法加密 类和复合类型的方式
/// 
/// 这个类相比 BeanEncoder 仅仅是一个工具
/// </summary>
public class BeanEncoderNoFields
{
    Dictionary<string, BeanEncoderNoFieldsMember> dicData = new Dictionary<string, BeanEncoderNoFieldsMember>();
    public BeanEncoderNoFields(List<BeanEncoderNoFieldsMember> listMember)
    {
        for (int i = 0; i < listMember.Count; i++)
        {
            // Keys must be unique; a repeated Key makes Add throw.
            dicData.Add(listMember[i].Key, listMember[i]);
        }
    }
    public object GetValue(string key)
    {
        // An unknown key throws KeyNotFoundException, here and in SetValue.
        BeanEncoderNoFieldsMember b = dicData[key];
        if (b.Type == typeof(int) || b.Type == typeof(int))
        {
            return (BitConverter.ToInt32(b.GetByte(), 0));
        }
        else if (b.Type == typeof(long))
        {
           return (BitConverter.ToInt64(b.GetByte(), 0));
        }
        else if (b.Type == typeof(float))
        {
            return (BitConverter.ToSingle(b.GetByte(), 0));
        }
        else if (b.Type == typeof(double))
        {
            return (BitConverter.ToDouble(b.GetByte(), 0));
        }
        else
        {
            return (Encoding.UTF8.GetString(b.GetByte()));
        }
    }

    public void SetValue(string key, object value)
    {
        BeanEncoderNoFieldsMember b = dicData[key];
        // The member keeps its original Type and mask; only its stored bytes are replaced.
        b.SetValue(value, b.Type);
    }
}

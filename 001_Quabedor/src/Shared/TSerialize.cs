/*
 * Turns a Base64 string back into an object of type T by decoding the bytes and reading them with
 * BinaryFormatter.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.IO;

namespace Shared
{
    #region TSerialize<T> 序列化对象类
    /// <summary>
    /// 序列化对象类
    /// </summary>
    /// <typeparam name="T">实现对象序列化的泛型</typeparam>
    public class TSerialize<T>
    {
        public static T DeserializeObject(string input)
        {
            System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
            // Invalid Base64 throws FormatException here, and a deserialized object that is not a
            // T throws InvalidCastException at the cast below.
            byte[] b64_decode = Convert.FromBase64String(input);
            object result = null;
            using (Stream serializationStream = new MemoryStream(b64_decode, 0, b64_decode.Length))
                result = formatter.Deserialize(serializationStream);

            return (T)result;
        }
    }
    #endregion
}

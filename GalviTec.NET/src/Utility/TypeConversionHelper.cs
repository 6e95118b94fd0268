using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace GalviTec.NET.Utility
{
    public static class TypeConversionHelper
    {
        /// <summary>
        /// Binds only primitive types, strings, and arrays or lists of them; any other type named in
        /// the bytes is refused, so ByteToObject returns null for it.
        /// </summary>
        private sealed class AllowedTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type is not allowed: " + typeName);
                }

                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)) return IsAllowed(type.GetGenericArguments()[0]);
                return type.IsPrimitive || type == typeof(string);
            }
        }

        /// <summary>
        /// 바이트 배열을 오브젝트 형태로 변환합니다.
        /// Only the types that AllowedTypesBinder admits are restored; for any other the result is null.
        /// </summary>
        /// <param name="buffer">데이터 원본</param>
        /// <returns>변환된 오브젝트</returns>
        public static object ByteToObject(byte[] buffer)
        {
            try
            {
                using (var stream = new MemoryStream(buffer))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new AllowedTypesBinder();
                    stream.Position = 0;
                    object obj = formatter.Deserialize(stream);
                    return obj;
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// 오브젝트를 바이트 배열로 변환합니다.
        /// </summary>
        /// <param name="obj">변환하려는 오브젝트</param>
        /// <returns>변환된 바이트 배열</returns>
        public static byte[] ObjectToByte(object obj)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, obj);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// 오브젝트를 BASE64 문자열로 변환합니다.
        /// </summary>
        /// <param name="obj">변환하려는 오브젝트</param>
        /// <returns>변환된 문자열</returns>
        public static string ObjectToBase64(object obj)
        {
            var byteArrarys = ObjectToByte(obj);

            if (byteArrarys == null)
            {
                return string.Empty;
            }

            return Convert.ToBase64String(byteArrarys);
        }

        /// <summary>
        /// BASE64 문자열을 오브젝트로 변환합니다.
        /// </summary>
        /// <param name="str">변환하려는 문자열</param>
        /// <returns>변환된 오브젝트</returns>
        public static object Base64ToObject(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            var byteArrys = Convert.FromBase64String(str);

            if (byteArrys == null)
            {
                return null;
            }

            return ByteToObject(byteArrys);
        }
    }
}

using System;
using System.Globalization;

namespace LitJson
{
    /// <summary>
    /// The value conversions the scripts call on JsonData. Each takes the value the JsonData holds
    /// (int, long, double, bool or string) and converts it with Convert in the invariant culture,
    /// so 12, 12.0 and "12" all give 12 (a double goes to the nearest whole number, halves to even).
    /// A JsonData that holds no value yet gives 0 / false; an object or array throws
    /// InvalidCastException.
    /// </summary>
    public static class JsonDataExtensions
    {
        private static object Value(JsonData data)
        {
            IJsonWrapper wrapper = data;
            switch (wrapper.GetJsonType()) {
                case JsonType.Int:
                    return wrapper.GetInt();
                case JsonType.Long:
                    return wrapper.GetLong();
                case JsonType.Double:
                    return wrapper.GetDouble();
                case JsonType.Boolean:
                    return wrapper.GetBoolean();
                case JsonType.String:
                    return wrapper.GetString();
                case JsonType.None:
                    return null;
                default:
                    return data;
            }
        }

        public static bool ToBool(this JsonData data)
        {
            return Convert.ToBoolean(Value(data), CultureInfo.InvariantCulture);
        }

        public static byte ToByte(this JsonData data)
        {
            return Convert.ToByte(Value(data), CultureInfo.InvariantCulture);
        }

        public static char ToChar(this JsonData data)
        {
            return Convert.ToChar(Value(data), CultureInfo.InvariantCulture);
        }

        public static short ToShort(this JsonData data)
        {
            return Convert.ToInt16(Value(data), CultureInfo.InvariantCulture);
        }

        public static int ToInt(this JsonData data)
        {
            return Convert.ToInt32(Value(data), CultureInfo.InvariantCulture);
        }

        public static long ToLong(this JsonData data)
        {
            return Convert.ToInt64(Value(data), CultureInfo.InvariantCulture);
        }

        public static float ToFloat(this JsonData data)
        {
            return Convert.ToSingle(Value(data), CultureInfo.InvariantCulture);
        }

        public static double ToDouble(this JsonData data)
        {
            return Convert.ToDouble(Value(data), CultureInfo.InvariantCulture);
        }
    }
}

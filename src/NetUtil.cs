/*
 * Static helpers for moving game data between JSON, bytes and objects. GetLocalData and
 * NetDataHandle hand JSON text and a target type to LitJson, and DictionaryToClass fills public
 * properties from string maps. A private family centred on the JsonData overload of GetValue
 * dispatches on simple type names to build primitives, arrays, listed classes and dictionaries,
 * recursing through GetTClass and GetTArray. WriteData, WriteClass and WriteArray write property
 * values out as JSON text. Besides these there is string encryption through DES3, Base64 GZip
 * decoding, big-endian integer packing, a frame-header check and an epoch-milliseconds time
 * conversion.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using LitJson;

/// <summary>
/// 基础数据结构、序列化等方法
/// </summary>

public class NetUtil
{
    private static Dictionary<String, int> pcardRcs;

    private static Dictionary<String, int> girlRcsValues;
    private static Dictionary<String, int> pcardSkillRcsValues;

    public NetUtil()
    {
        
    }
    #region 反序列化
    /// <summary>
    /// 获取本地编辑数据
    /// </summary>
    /// <returns></returns>
    public static NET_EDITDATA GetLocalData(string path)
    {

        #region 反序列化
        // Resources.Load takes a path under a Resources folder without the file extension and
        // returns null when nothing is found, in which case reading jsonD.text throws.
        TextAsset jsonD = (TextAsset)Resources.Load(path);

        NET_EDITDATA returndata = new NET_EDITDATA();
        returndata = (NET_EDITDATA)NetDataHandle(returndata, jsonD.text);

        #endregion
        return returndata;
    }


    public static object NetDataHandle(object returndata, string data)
    {
        // Only the runtime type of returndata matters; the passed instance is not filled, and the
        // object JsonMapper builds from data is returned, so callers must use and cast the return
        // value.
        Type t = returndata.GetType();
        return JsonMapper.ToObject(data, t);
    }

    #region 反序列化数据转换
    /// <summary>
    /// Builds a T[] with one slot per JSON array element. With isClass true, each element is a new
    /// T whose public properties are set from JSON keys of the same exact name through GetValue, so
    /// absent keys keep defaults and public fields are never set. With isClass false, each element
    /// is converted directly by GetValue on T's simple name, e.g. Int32 with [1,2] gives {1,2}.
    /// Activator.CreateInstance needs T to have a public parameterless constructor.
    /// </summary>
    private static T[] GetTArray<T>(JsonData jsonData, bool isClass)
    {
        T[] dataArray = new T[jsonData.Count];
        for (int i = 0; i < dataArray.Length; i++)
        {
            if (isClass)
            {
                object obj = System.Activator.CreateInstance(typeof(T));
                PropertyInfo[] properties = obj.GetType().GetProperties();
                foreach (PropertyInfo item in properties)
                {
                    if (jsonData[i].Keys.Contains(item.Name))
                    {
                        item.SetValue(obj, GetValue(item.PropertyType.Name, jsonData[i][item.Name]), null);
                    }
                }
                dataArray[i] = (T)obj;
                // continue skips the direct conversion used for primitive elements.
                continue;
            }
            dataArray[i] = (T)GetValue(typeof(T).Name, jsonData[i]);
        }
        return dataArray;
    }

    /// <summary>
    /// Single-object form of GetTArray's class path: create T, then copy each JSON key matching a
    /// public property name, converting by the property type's simple name; unmatched properties
    /// keep their initial values.
    /// </summary>
    private static T GetTClass<T>(JsonData jsonData)
    {
        T t = default(T);
        object obj = System.Activator.CreateInstance(typeof(T));
        PropertyInfo[] properties = obj.GetType().GetProperties();
        foreach (PropertyInfo item in properties)
        {
            if (jsonData.Keys.Contains(item.Name))
            {
                item.SetValue(obj, GetValue(item.PropertyType.Name, jsonData[item.Name]), null);
            }
        }
        t = (T)obj;
        return t;
    }

    /// <summary>
    /// Keys are copied into an array first so each can be indexed; every value is stored as the
    /// text from JsonData.ToString, so numbers and nested data become strings, and Add throws on a
    /// repeated key.
    /// </summary>
    private static Dictionary<string, string> GetDictionary(JsonData jsonData)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string[] keys = new string[jsonData.Keys.Count];
        jsonData.Keys.CopyTo(keys, 0);
        for (int i = 0; i < jsonData.Keys.Count; i++)
        {
            dic.Add(keys[i], jsonData[keys[i]].ToString());
        }
        return dic;
    }

    /// <summary>
    /// Applies GetDictionary to each array element in order; an empty array gives an empty result.
    /// </summary>
    private static Dictionary<string, string>[] GetDictionaryArray(JsonData jsonData)
    {
        List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();

        for (int i = 0; i < jsonData.Count; i++)
        {
            list.Add(GetDictionary(jsonData[i]));
        }
        return list.ToArray();
    }


    /// <summary>
    /// Fills a new T from a string map: each public property whose name is a key gets its string
    /// parsed by the string overload of GetValue, which knows only primitive and String names;
    /// Parse throws FormatException on bad text, e.g. "12a" for an Int32 property.
    /// </summary>
    public static T DictionaryToClass<T>(Dictionary<string, string> content)
    {
        object obj = System.Activator.CreateInstance(typeof(T));
        Type t = obj.GetType();
        PropertyInfo[] properties = t.GetProperties();
        foreach (PropertyInfo item in properties)
        {
            if (content.ContainsKey(item.Name))
            {

                item.SetValue(obj, GetValue(item.PropertyType.Name, content[item.Name]), null);
            }
        }
        return (T)obj;
    }

    /// <summary>
    /// Converts each map in order with the single-map overload; a null array throws and an empty
    /// one gives an empty result.
    /// </summary>
    public static T[] DictionaryToClass<T>(Dictionary<string, string>[] content)
    {
        List<T> list = new List<T>();
        foreach (Dictionary<string, string> item in content)
        {
            list.Add(DictionaryToClass<T>(item));
        }
        return list.ToArray();
    }

    /// <summary>
    /// 获取localData处理后MessageData
    /// </summary>
    /// <param name="modelData"></param>
    /// <returns></returns>
    public static byte[] LocalDataHandle(object modelData)
    {
        // Serialises with LitJson and returns the UTF-8 bytes, e.g. an object whose only member is
        // an int a = 1 becomes the bytes of {"a":1}.
        string json = JsonMapper.ToJson(modelData);

        return Encoding.UTF8.GetBytes(json);
    }

    /// <summary>
    /// Writes obj as a JSON object: each public property becomes "Name": followed by its value from
    /// WriteData and a comma, and the last comma is removed before the closing brace, e.g.
    /// {"a":1,"b":"x"}.
    /// </summary>
    private static void WriteClass(PropertyInfo info, object obj, ref StringBuilder cs)
    {
        cs.Append("{");
        Type t = obj.GetType();
        PropertyInfo[] properties = t.GetProperties();

        foreach (PropertyInfo item in properties)
        {
            cs.Append("\"").Append(item.Name).Append("\":");
            WriteData(item, obj, ref cs);
            cs.Append(",");
        }
        cs.Remove(cs.Length - 1, 1);
        cs.Append("}");
    }
    #endregion

    /// <summary>
    /// Reads the property's value from obj as T[] and writes the elements comma-separated inside
    /// brackets, quoting string and char elements; the trailing comma is dropped only when
    /// something was written, so an empty array gives [].
    /// </summary>
    private static void WriteArray<T>(PropertyInfo info, object obj, ref StringBuilder cs)
    {
        cs.Append("[");

        T[] array = info.GetValue(obj, null) as T[];
        foreach (T item in array)
        {
            if (info.PropertyType.Name.Contains("String") || info.PropertyType.Name.Contains("Char"))
            {
                cs.Append("\"").Append(item).Append("\"");
            }
            else
            {
                cs.Append(item);
            }

            cs.Append(",");

        }
        if (array.Length > 0)
        {
            cs.Remove(cs.Length - 1, 1);
        }
        cs.Append("]");
    }

    /// <summary>
    /// Dispatch keyed by Type.Name, the simple name without namespace or declaring type, so a
    /// nested class such as Level.Road matches "Road[]". Primitives use JsonData conversion
    /// methods, primitive arrays go to GetTArray with isClass false, listed classes to GetTClass,
    /// and listed class arrays to GetTArray with isClass true. Any name not listed returns null, so
    /// a new property type needs its own case here.
    /// </summary>
    private static object GetValue(string valueType, JsonData jsonData)
    {
        switch (valueType)
        {
            case "Byte": return jsonData.ToByte();
            case "Int16": return jsonData.ToShort();
            case "Int32": return jsonData.ToInt();
            case "Int64": return jsonData.ToLong();
            case "Single": return jsonData.ToFloat();
            case "Double": return jsonData.ToDouble();
            case "Char": return jsonData.ToChar();
            case "String": return jsonData.ToString();
            case "Boolean": return jsonData.ToBool();
            case "Byte[]": return GetTArray<Byte>(jsonData, false);
            case "Int16[]": return GetTArray<Int16>(jsonData, false);
            case "Int32[]": return GetTArray<Int32>(jsonData, false);
            case "Int64[]": return GetTArray<Int64>(jsonData, false);
            case "Single[]": return GetTArray<float>(jsonData, false);
            case "Double[]": return GetTArray<Double>(jsonData, false);
            case "Char[]": return GetTArray<Char>(jsonData, false);
            case "String[]": return GetTArray<String>(jsonData, false);
            case "Boolean[]": return GetTArray<Boolean>(jsonData, false);
            //Class本身
            case "NET_HTTPSTATE": return GetTClass<NET_HTTPSTATE>(jsonData);
            case "RegistData": return GetTClass<NET_REGISTID.RegistData>(jsonData);
            case "LoginData": return GetTClass<NET_LOGINWEB.LoginData>(jsonData);
            case "GetUserData": return GetTClass<NET_GETUSER.GetUserData>(jsonData);
            case "NET_USER": return GetTClass<NET_USER>(jsonData);
            case "NET_USEREXTRA": return GetTClass<NET_USEREXTRA>(jsonData);
            case "Attachment": return GetTClass<Attachment>(jsonData);
            case "StringPair": return GetTClass<StringPair>(jsonData);
            case "FriendItem": return GetTClass<FriendItem>(jsonData);
            case "Item": return GetTClass<Item>(jsonData);
            case "Card": return GetTClass<Card>(jsonData);
            case "ChengHao": return GetTClass<ChengHao>(jsonData);
            case "Car": return GetTClass<Car>(jsonData);
            case "Girl": return GetTClass<Girl>(jsonData);
            case "UserN2O": return GetTClass<UserN2O>(jsonData);
            case "HResult": return GetTClass<HResult>(jsonData);
            case "UserPcar": return GetTClass<UserPcar>(jsonData);
            case "N2OSpeedValue": return GetTClass<N2OSpeedValue>(jsonData);
            case "UserRankInfo": return GetTClass<UserRankInfo>(jsonData);
            case "GirlLocalMessage": return GetTClass<GirlLocalMessage>(jsonData);
            case "TitleSaveValue": return GetTClass<TitleSaveValue>(jsonData);
            case "HonorTitleLocalMessage": return GetTClass<HonorTitleLocalMessage>(jsonData);
            case "GiftBag": return GetTClass<GiftBag>(jsonData);
            case "Welfare": return GetTClass<Welfare>(jsonData);
            //Class数组
            case "Messages[]": return GetTArray<Messages>(jsonData, true);
            case "ListItem[]": return GetTArray<ListItem>(jsonData, true);
            case "Level[]": return GetTArray<Level>(jsonData, true);
            case "Road[]": return GetTArray<Level.Road>(jsonData, true);
            case "RoadItem[]": return GetTArray<Level.Road.RoadItem>(jsonData, true);
            case "TaskText[]": return GetTArray<Task.TaskText>(jsonData, true);
            case "Car[]": return GetTArray<Car>(jsonData, true);
            case "Bag[]": return GetTArray<Bag>(jsonData, true);
            case "Card[]": return GetTArray<Card>(jsonData, true);
            case "ChengHao[]": return GetTArray<ChengHao>(jsonData, true);
            case "Girl[]": return GetTArray<Girl>(jsonData, true);
            case "Good[]": return GetTArray<Good>(jsonData, true);
            case "Item[]": return GetTArray<Item>(jsonData, true);
            case "Npc[]": return GetTArray<Npc>(jsonData, true);
            case "Weapon[]": return GetTArray<Weapon>(jsonData, true);
            case "BagItem[]": return GetTArray<Bag.BagItem>(jsonData, true);
            case "Task[]": return GetTArray<Task>(jsonData, true);
            case "LevelTask[]": return GetTArray<Level.LevelTask>(jsonData, true);
            case "UnionList[]": return GetTArray<NET_UNIONLIST.UnionList>(jsonData, true);
            case "UserRank[]": return GetTArray<NET_RACERANK.UserRank>(jsonData, true);
            case "ItemList[]": return GetTArray<NET_ITEMAMOUNT.ItemList>(jsonData, true);
            case "GetUser[]": return GetTArray<NET_GETUSER.GetUserData.GetUser>(jsonData, true);
            case "GameServer[]": return GetTArray<NET_SERVERLIST.GameServer>(jsonData, true);
            case "StringPair[]": return GetTArray<StringPair>(jsonData, true);
            case "NET_USER[]": return GetTArray<NET_USER>(jsonData, true);
            case "FriendItem[]": return GetTArray<FriendItem>(jsonData, true);
            case "SystemMail[]": return GetTArray<SystemMail>(jsonData, true);
            case "FreeCityRaceTimeConfig[]": return GetTArray<FreeCityRaceTimeConfig>(jsonData, true);
            case "UserPcar[]": return GetTArray<UserPcar>(jsonData, true);
            case "UserN2O[]": return GetTArray<UserN2O>(jsonData, true);
            case "N2OSpeedValue[]": return GetTArray<N2OSpeedValue>(jsonData, true);
            case "UserRankInfo[]": return GetTArray<UserRankInfo>(jsonData, true);
            case "GirlLocalMessage[]": return GetTArray<GirlLocalMessage>(jsonData, true);
            case "TitleSaveValue[]": return GetTArray<TitleSaveValue>(jsonData, true);
            case "Attachment[]": return GetTArray<Attachment>(jsonData, true);
            case "HonorTitleLocalMessage[]": return GetTArray<HonorTitleLocalMessage>(jsonData, true);
            case "UserLevelInfoItem[]": return GetTArray<UserLevelInfoItem>(jsonData, true);
            case "DiamondRankAward[]": return GetTArray<DiamondRankAward>(jsonData, true);
            case "GoldRankAward[]": return GetTArray<GoldRankAward>(jsonData, true);
            case "TotalRankAward[]": return GetTArray<TotalRankAward>(jsonData, true);
            case "IntegralRankAward[]": return GetTArray<IntegralRankAward>(jsonData, true);
            case "LevelBag[]": return GetTArray<LevelBag>(jsonData, true);
            case "GiftBag[]": return GetTArray<GiftBag>(jsonData, true);
            // Generic types report their name with an arity suffix, so every two-argument
            // Dictionary property lands here whatever its type arguments; the property must accept
            // a Dictionary<string, string>.
            case "Dictionary`2": return GetDictionary(jsonData);
            case "Dictionary`2[]": return GetDictionaryArray(jsonData);

            default: return null;
        }
    }


    /// <summary>
    /// String-input counterpart used by DictionaryToClass: each case uses the type's Parse, e.g.
    /// Int32 from "42" gives 42, while Char and any array or class name fall to the default and
    /// yield null.
    /// </summary>
    private static object GetValue(string type, string data)
    {
        switch (type)
        {
            case "Byte": return Byte.Parse(data);
            case "Int16": return Int16.Parse(data);
            case "Int32": return Int32.Parse(data);
            case "Int64": return Int64.Parse(data);
            case "Single": return Single.Parse(data);
            case "Double": return Double.Parse(data);
            case "String": return data;
            case "Boolean": return Boolean.Parse(data);


            default: return null;
        }
    }

    /// <summary>
    /// Writes one property value: numbers and booleans are appended as their ToString text, strings
    /// and chars in quotes, primitive arrays through WriteArray, and any other non-null value is
    /// recursed into by WriteClass.
    /// </summary>
    private static void WriteData(PropertyInfo info, object obj, ref StringBuilder cs)
    {

        switch (info.PropertyType.Name)
        {
            case "Byte":
            case "Int16":
            case "Int32":
            case "Int64":
            case "Single":
            case "Double":
            case "Boolean":
                cs.Append(info.GetValue(obj, null));
                break;
            case "Char":
            case "String":
                cs.Append("\"").Append(info.GetValue(obj, null)).Append("\"");
                break;
            case "Byte[]":
                WriteArray<byte>(info, obj, ref cs);
                break;
            case "Int16[]":
                WriteArray<Int16>(info, obj, ref cs);
                break;
            case "Int32[]":
                WriteArray<Int32>(info, obj, ref cs);
                break;
            case "Int64[]":
                WriteArray<Int64>(info, obj, ref cs);
                break;
            case "Single[]":
                WriteArray<Single>(info, obj, ref cs);
                break;
            case "Double[]":
                WriteArray<Double>(info, obj, ref cs);
                break;
            case "Boolean[]":
                WriteArray<Boolean>(info, obj, ref cs);
                break;
            case "Char[]":
                WriteArray<Char>(info, obj, ref cs);
                break;
            case "String[]":
                WriteArray<String>(info, obj, ref cs);
                break;
            default: object o = info.GetValue(obj, null);

                if (o != null)
                {
                    WriteClass(info, o, ref cs);
                }
                break;
        }
    }


    #endregion

    // 加密
    public static string StrEncode(string keyValue)
    {
        // Encrypts the UTF-8 bytes of keyValue through DES3.Des3EncodeECB with a fixed key and
        // eight-byte vector and returns Base64 so the result travels as text; StrDecode undoes
        // these steps in reverse order.
        System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        byte[] bKey = Convert.FromBase64String("PLACEHOLDERDES3KEYBASE64VALUE000");
        byte[] bVec = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        byte[] bIn = encoding.GetBytes(keyValue);
        byte[] bOut = DES3.Des3EncodeECB(bKey, bVec, bIn);
        return Convert.ToBase64String(bOut);
    }

    // 解密
    public static string StrDecode(string keyValue)
    {
        byte[] bKey = Convert.FromBase64String("PLACEHOLDERDES3KEYBASE64VALUE000");
        byte[] bVec = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        // Input must be Base64 such as StrEncode produces; other text makes FromBase64String throw
        // FormatException.
        byte[] bIn = Convert.FromBase64String(keyValue);
        byte[] bOut = DES3.Des3DecodeECB(bKey, bVec, bIn);
        return Encoding.UTF8.GetString(bOut);
    }

    #region 解压GZip消息数据
    public static string DecodeGZip(string sourece)
    {
        // The source is Base64 text of GZip-compressed bytes, decoded into a memory stream for
        // SharpZipLib's GZipInputStream to read.
        Stream stram = new MemoryStream(Convert.FromBase64String(sourece)); //创建压缩文件流
        MemoryStream ms = new MemoryStream();//解压后数据存储

        //创建解压流

        using (ICSharpCode.SharpZipLib.GZip.GZipInputStream gzip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(stram))
        {
            //根据解压前文件数据
            byte[] bytes = new byte[2048];
            int readSize = bytes.Length;
            while (true)
            {
                // Read returns how many bytes it filled, up to 2048, and 0 at the end, which ends
                // the loop; only readSize bytes are copied because a chunk can be partial.
                readSize = gzip.Read(bytes, 0, bytes.Length);
                if (readSize > 0)
                {
                    ms.Write(bytes, 0, readSize);
                }
                else { break; }
            }

        }
        // Rewind so the reader starts at the first decompressed byte, not at the end left by the
        // writes.
        ms.Position = 0;
        StreamReader rs = new StreamReader(ms, System.Text.Encoding.GetEncoding("UTF-8"));
        string resData = rs.ReadToEnd();
        rs.Close();

        return resData;

    }
    #endregion
    /// <summary>
    /// int 转字节数组
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static byte[] IntToBytes(Int32 source)
    {
        Byte[] result = null;
        // HostToNetworkOrder swaps bytes on little-endian hosts, so GetBytes yields big-endian
        // order: 1 becomes {0,0,0,1}.
        source = IPAddress.HostToNetworkOrder(source);
        result = BitConverter.GetBytes(source);
        return result;
    }
    /// <summary>
    /// 字节数组转 int 
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Int32 BytesToInt(byte[] source)
    {
        Int32 result = 0;
        // Reads the first four bytes, so source needs at least four; after the swap {0,0,0,1}
        // gives 1, inverting IntToBytes.
        result = BitConverter.ToInt32(source, 0);
        result = IPAddress.NetworkToHostOrder(result);
        return result;
    }
    /// <summary>
    /// byte转int
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static Int32 byteToInt(byte source)
    {
        return source;
    }


    /// <summary>
    /// short转字节数组
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static byte[] ShortToBytes(short source)
    {
        byte[] result = null;
        // Same big-endian packing for 16 bits: 258 (0x0102) becomes {1,2}.
        source = IPAddress.HostToNetworkOrder(source);
        result = BitConverter.GetBytes(source);
        return result;
    }

    /// <summary>
    /// 字节数组转 short类型
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static short BytesToShort(byte[] source)
    {
        short result = 0;
        // Reads the first two bytes and restores host order, so {1,2} gives 258.
        result = BitConverter.ToInt16(source, 0);
        result = IPAddress.NetworkToHostOrder(result);
        return result;
    }

    /// <summary>
    /// uint转字节数组
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static byte[] UintToBytes(uint source)
    {
        byte[] result = null;
        result = int2byteArray(source);
        return result;
    }
    /// <summary>
    /// Packs num most significant byte first by shifting, independent of host byte order; each cast
    /// keeps the low eight bits, e.g. 0xF1F2F3F4 gives {0xF1,0xF2,0xF3,0xF4}.
    /// </summary>
    public static byte[] int2byteArray(uint num)
    {
        byte[] result = new byte[4];
        result[0] = (byte)(num >> 24);
        result[1] = (byte)(num >> 16);
        result[2] = (byte)(num >> 8);
        result[3] = (byte)num;
        return result;
    }
    public static uint byteArray2Uint(byte[] num)
    {
        // Rebuilds a uint from the first four bytes, most significant first, inverting
        // int2byteArray; an array shorter than four throws IndexOutOfRangeException.
        return ((uint)num[0] << 24) + ((uint)num[1] << 16) + ((uint)num[2] << 8) + num[3];
    }

    public static bool CheckNetworkHeader(byte[] num)
    {
        uint check = byteArray2Uint(num);
        // True only when the first four bytes are F1 F2 F3 F4 in that order; later bytes are
        // ignored.
        bool isOut = check == 0xf1f2f3f4;
        return isOut;
    }

   
    /// <summary>   
    /// 时间戳转为C#格式时间   
    /// </summary>   
    /// <param name="utc"></param>   
    /// <returns></returns>   
    public static DateTime UtcToDateTime(long utc)
    {
        // Treats utc as milliseconds, not seconds, since the Unix epoch in UTC, then converts to
        // the device's local zone; 86400000 gives one day after the epoch, shown in local time.
        DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        dtStart = dtStart.AddMilliseconds(utc);

        dtStart = dtStart.ToLocalTime();
        return dtStart;
    }

}

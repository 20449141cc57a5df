using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

/// <summary>
/// Lets FileOperation write the profile classes, which are not marked [Serializable]: their
/// instance fields (auto-property backing fields included) are written one by one. Scene objects
/// and delegates are not part of the saved profile and come back null.
/// </summary>
public class ProfileSurrogate : ISerializationSurrogate, ISurrogateSelector
{
    ISurrogateSelector next;

    public void ChainSelector(ISurrogateSelector selector)
    {
        next = selector;
    }

    public ISurrogateSelector GetNextSelector()
    {
        return next;
    }

    public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
    {
        if (type.IsSerializable)
        {
            selector = null;
            return null;
        }
        selector = this;
        return this;
    }

    static List<FieldInfo> fieldsOf(Type type)
    {
        List<FieldInfo> fields = new List<FieldInfo>();
        for (; type != null && type != typeof(object); type = type.BaseType)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                {
                    fields.Add(f);
                }
            }
        }
        return fields;
    }

    public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
    {
        foreach (FieldInfo f in fieldsOf(obj.GetType()))
        {
            info.AddValue(f.DeclaringType.FullName + "." + f.Name, f.GetValue(obj), f.FieldType);
        }
    }

    public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
    {
        foreach (FieldInfo f in fieldsOf(obj.GetType()))
        {
            f.SetValue(obj, info.GetValue(f.DeclaringType.FullName + "." + f.Name, f.FieldType));
        }
        return obj;
    }
}

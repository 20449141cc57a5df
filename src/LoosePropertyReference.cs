/*
 * Binds a member name to one object and reaches it by reflection. Cache searches the target's
 * runtime type for an instance property of that name, public or not, and looks for a field only
 * when no such property exists. Get and Set then go through whichever member was found. Until
 * Cache succeeds, or after Reset, Get returns null and Set does nothing.
 */
using System;
using System.Reflection;

/// <summary>
/// A property or field named by string on an object, resolved by reflection (Cache) and then
/// read and written through Get and Set (UIDataBinding).
/// </summary>
public class LoosePropertyReference
{
    private object target;
    private string name;
    private PropertyInfo propertyInfo;
    private FieldInfo fieldInfo;

    public LoosePropertyReference(object target, string name)
    {
        this.target = target;
        this.name = name;
    }

    public bool isValid
    {
        get { return target != null && (propertyInfo != null || fieldInfo != null); }
    }

    /// <summary>
    /// Looks the member up; true when it was found.
    /// </summary>
    public bool Cache()
    {
        Reset();
        if (target == null || string.IsNullOrEmpty(name))
        {
            return false;
        }
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        Type type = target.GetType();
        // A property shadows a field of the same name, so fieldInfo stays null whenever a property
        // matches.
        propertyInfo = type.GetProperty(name, flags);
        if (propertyInfo == null)
        {
            fieldInfo = type.GetField(name, flags);
        }
        return isValid;
    }

    public void Reset()
    {
        propertyInfo = null;
        fieldInfo = null;
    }

    public Type GetPropertyType()
    {
        if (propertyInfo != null)
        {
            return propertyInfo.PropertyType;
        }
        return fieldInfo != null ? fieldInfo.FieldType : null;
    }

    public object Get()
    {
        if (propertyInfo != null)
        {
            // A property with no getter reads as null, the same as a name that was never resolved,
            // so a null result does not show which case occurred.
            return propertyInfo.CanRead ? propertyInfo.GetValue(target, null) : null;
        }
        return fieldInfo != null ? fieldInfo.GetValue(target) : null;
    }

    public void Set(object value)
    {
        if (propertyInfo != null)
        {
            // Writing to a read-only property is silently skipped rather than reported.
            if (propertyInfo.CanWrite)
            {
                propertyInfo.SetValue(target, value, null);
            }
        }
        else if (fieldInfo != null)
        {
            fieldInfo.SetValue(target, value);
        }
    }
}

/*
 * Walks the BaseType chain recursively and returns true only for a strict ancestor, so a type is
 * never its own base.
 */
using System;

public static class ReflectUtility
{
    public static bool IsTheBaseType(Type _childType, Type _baseType)
    {
        if (_childType == null || _baseType == null)
            return false;

        Type curBaseType = _childType.BaseType;
        if (curBaseType != null && Equals(curBaseType, _baseType))
        {
            return true;
        }
        return IsTheBaseType(curBaseType, _baseType);
    }
}

/*
 * Swap exchanges two variables in place through ref parameters.
 */
using UnityEngine;

public struct exUtility
{
    public static void Swap<T>(ref T lhs, ref T rhs)
    {
        T tmp = lhs;
        lhs = rhs;
        rhs = tmp;
    }
}

/*
 * Assert compiles in only when EX_DEBUG is defined, so otherwise the calls and their arguments are
 * dropped. A failed test logs an error, or a warning when _logError is false.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public static class exDebug
{
    [ConditionalAttribute("EX_DEBUG")]
    public static void Assert(bool _test, string _msg = "", bool _logError = true, UnityEngine.Object _context = null)
    {
        if (!_test)
        {
            if (_logError)
            {
                UnityEngine.Debug.LogError("Assert Failed! " + _msg, _context);
            }
            else
            {
                UnityEngine.Debug.LogWarning("Assert Failed! " + _msg, _context);
            }
        }
    }
}

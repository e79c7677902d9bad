/*
 * Instance creates a single shared T on its first read, where T derives from ISingleton and has a
 * parameterless constructor.
 */
using UnityEngine;

public class ISingleton
{
}

public class Singleton<T> : ISingleton where T : ISingleton, new()
{
    public Singleton() { }

    static Singleton() { }

    private static T _instance;


    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}

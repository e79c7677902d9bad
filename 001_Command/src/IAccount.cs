/*
 * Account contract whose login and relogin report back through a callback taking a string, an int
 * and a string.
 */
using System;
public interface IAccount
{
    void Init();
    void Clear();
    void StartLogin(Action<string, int, string> callback);
    void ReLogin(Action<string, int, string> callback);
    void Logout();
}

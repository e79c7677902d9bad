/// <summary>
/// The name the plug-in part gives to Singleton&lt;T&gt;: both names share one instance per T.
/// </summary>
public class PluginSingleton<T> : Singleton<T> where T : ISingleton, new()
{
}

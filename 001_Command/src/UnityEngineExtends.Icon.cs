namespace UnityEngine
{
    /// <summary>
    /// The icon-table helper of UnityEngineExtends, apart so that the engine helpers build
    /// without the tables.
    /// </summary>
    public static partial class UnityEngineExtends
    {
        /// <summary>
        /// Sets the sprite from the icon table (see RefIcon.SetSprite).
        /// </summary>
        public static void SetSprite(this UISprite _sprite, string _iconId)
        {
            RefIcon.SetSprite(_sprite, _iconId);
        }
    }
}

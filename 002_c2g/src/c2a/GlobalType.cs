/*
 * Names one integer code in c2a, CLIENT_VERSION_CTRL, set explicitly to 241.
 */
namespace c2a
{
    public enum GlobalType
    {
        CLIENT_VERSION_CTRL = 241,
    }
}

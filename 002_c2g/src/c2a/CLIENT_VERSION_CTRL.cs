/*
 * Names one integer code, R_ClientVersion, fixed explicitly at 3 in c2a.
 */
namespace c2a
{
    public enum CLIENT_VERSION_CTRL
    {
        R_ClientVersion = 3,
    }
}

/*
 * Declares one GlobalType member with the fixed value 17.
 */
namespace c2g
{
    public enum GlobalType
    {
        SERVER_CONST = 17,
    }
}

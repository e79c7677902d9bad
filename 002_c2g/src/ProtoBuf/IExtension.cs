/*
 * Stream access to extension data: each BeginAppend pairs with an EndAppend, and each BeginQuery
 * with an EndQuery.
 */
namespace ProtoBuf
{
    using System.IO;

    public interface IExtension
    {
        Stream BeginAppend();
        Stream BeginQuery();
        void EndAppend(Stream stream, bool commit);
        void EndQuery(Stream stream);
        int GetLength();
    }
}

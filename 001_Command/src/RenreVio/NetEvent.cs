namespace RenreVio
{
    /// <summary>
    /// The incoming message that ReceivePackageQueue.Process drains: MessageIn is the message
    /// waiting, null when there is none; HandleMessage takes it off.
    /// </summary>
    public static class NetEvent
    {
        public static object MessageIn;

        public static void HandleMessage()
        {
            MessageIn = null;
        }
    }
}

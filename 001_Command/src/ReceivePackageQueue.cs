
/// <summary>
/// Process calls RenreVio.NetEvent.HandleMessage repeatedly and returns only once MessageIn becomes
/// null.
/// </summary>
public delegate void HandleMessage(object message);						

//消息接收队列
public static class ReceivePackageQueue
{	
	//处理接收消息
	public static void Process()
	{
		while(RenreVio.NetEvent.MessageIn != null)
		{	
            RenreVio.NetEvent.HandleMessage();
		}
	}
}

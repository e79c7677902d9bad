/*
 * Routes received network packets to callbacks keyed first by opcode and then by subcode. Callers
 * register delegates per pair, and FireMessage announces the packet in hex form, parses its
 * payload, logs it and then invokes the delegates registered for that pair in list order. A
 * protobuf parse failure stops delivery, so handlers only see packets whose payload parsed.
 */
using System;
using System.Collections.Generic;
using RenreVio;

public class ProtolHandler : Singleton<ProtolHandler>
{
	public delegate void NetMessageHandler(NetworkPacket _msg);
    //消息号-》NetMessageHandler链表  
	private Dictionary<int, Dictionary<int, List<NetMessageHandler>>> _handlers = new Dictionary<int, Dictionary<int, List<NetMessageHandler>>>();

    //清空handlers
	public void ClearAllHandlers()
	{
		_handlers.Clear();
	}

    //清掉消息号在_handlers中对应的List<NetMessageHandler>
	public void ClearHandlers(int opCode, int subCode)
	{
		if (!_handlers.ContainsKey(opCode))
		{
			return;
		}

		Dictionary<int, List<NetMessageHandler>> tableByOpCode = _handlers[opCode];
		if (!tableByOpCode.ContainsKey(subCode))
		{
			return;
		}

		List<NetMessageHandler> handlersBySubCode = tableByOpCode[subCode];
		// Only the list is emptied; its opcode and subcode keys stay, so later registrations reuse
		// it.
		handlersBySubCode.Clear();
	}

    //消息号，跟处理函数句柄
    //消息号-》handlers
	public void RegisterHandler(int opCode, int subCode, NetMessageHandler handler, bool highPriority = false)
	{
		if (handler == null)
		{
			return;
		}

		Dictionary<int, List<NetMessageHandler>> tableByOpCode = null;
		if (_handlers.ContainsKey(opCode))
		{
			tableByOpCode = _handlers[opCode];
		}
		else
		{
			tableByOpCode = new Dictionary<int, List<NetMessageHandler>>();
			_handlers[opCode] = tableByOpCode;
		}

		List<NetMessageHandler> handlersBySubCode = null;
		if (tableByOpCode.ContainsKey(subCode))
		{
			handlersBySubCode = tableByOpCode[subCode];
			// The same delegate (same target and method) is never added twice to one list, and a
			// repeat call with highPriority does not move it to the front.
			if (!handlersBySubCode.Contains(handler))
			{
				if (highPriority)
				{
					// High-priority handlers go to index 0, so the most recently registered
					// high-priority handler runs first.
					handlersBySubCode.Insert(0, handler);
				}
				else
				{
					handlersBySubCode.Add(handler);
				}
			}
		}
		else
		{
			handlersBySubCode = new List<NetMessageHandler>();
			tableByOpCode[subCode] = handlersBySubCode;

			if (highPriority)
			{
				handlersBySubCode.Insert(0, handler);
			}
			else
			{
				handlersBySubCode.Add(handler);
			}
		}
	}

    //把消息号和处理函数从表中去掉
	public void UnregisterHandler(int opCode, int subCode, NetMessageHandler handler)
	{
		if (handler == null)
		{
			return;
		}

		if (!_handlers.ContainsKey(opCode))
		{
			return;
		}

		Dictionary<int, List<NetMessageHandler>> tableByOpCode = _handlers[opCode];
		if (!tableByOpCode.ContainsKey(subCode))
		{
			return;
		}

		List<NetMessageHandler> handlersBySubCode = tableByOpCode[subCode];
		handlersBySubCode.Remove(handler);
	}

    //分发收到的消息
	public void FireMessage(NetworkPacket msg)
	{
		if (msg == null)
		{
			return;
		}

		int opCode = msg.Opcode;
		int subCode = msg.Subcode;
        //消息号转为十六进制字符串
        string msgNum = string.Format("{0:X2};{1:X2}", opCode, subCode).ToLower();
		// Each code becomes two lowercase hex digits: opcode 20 and subcode 1 give "14;01".
		WinMsg.SendMsg(WinMsgType.ReceiveProto, msgNum);

		try
		{
			ParseNetworkPacket.ParsePackData(opCode, subCode, msg);
		}
		catch (ProtoBuf.ProtoException e)
		{
			UnityEngine.Debug.LogError(e.Message);
			// Returning here means no registered handler is invoked for a packet that failed to
			// deserialize.
			UnityEngine.Debug.LogError(string.Format("错误的协议序列化: {0:X}  :  {1:X}", opCode, subCode));
			return;
		}

		string classType = msg.ProtoClassName;
		mgDebug.NetRecv(string.Format("<color=red>S -> C: {0} ; {1} ;</color> {2}", msgNum, classType, msg.GetDebugStr()));
        //如果处理函数表中消息罕对应消息体列表---必须要先register
		if (_handlers.ContainsKey(opCode))
		{
            Dictionary<int, List<NetMessageHandler>> tableByOpCode = _handlers[opCode];
            //如果消息体列表包含subcode
            if (tableByOpCode.ContainsKey(subCode))
			{
                List<NetMessageHandler> handlersBySubCode = tableByOpCode[subCode];
                // Iterating a copy lets a handler register or unregister handlers during dispatch
                // without changing the list being enumerated, which would throw.
                List<NetMessageHandler> handleTemp = new List<NetMessageHandler>(handlersBySubCode);

                //调用消息体列表的注册的处理函数
                foreach (NetMessageHandler handler in handleTemp)
				{
					handler(msg);
				}

				handleTemp.Clear();
			}
		}
	}
}

/*
 * Routes decoded server packets to callbacks registered per opcode and subcode. Handlers live in a
 * two-level dictionary keyed first by opcode, then by subcode, and each key holds an ordered list.
 * FireMessage first announces the packet code through WinMsg. It then has ParseNetworkPacket
 * decode the payload, logs the packet, and calls the handlers for that pair in list order. If
 * protobuf decoding fails, FireMessage returns before any handler runs.
 */
using System;
using RenreVio;
using System.Collections.Generic;

public class ProtolHandler : PluginSingleton<ProtolHandler>
{
    /// <summary>
    /// Callback type for a received packet. Duplicate checks and removal compare delegates by
    /// equality, so the same target and method must be passed to unregister.
    /// </summary>
    public delegate void NetMessageHandler(RenreVio.NetworkPacket _msg);
    // <opcode, <subcode,message>>
    private Dictionary<int, Dictionary<int, List<NetMessageHandler>>> _handlers = new Dictionary<int, Dictionary<int, List<NetMessageHandler>>>();

    public void ClearAllHandlers()
    {
        _handlers.Clear();
    }

    /// <summary>
    /// Empties the list for one pair but keeps both dictionary keys, so a later RegisterHandler
    /// reuses them. Unknown codes are ignored. Only ClearAllHandlers drops keys.
    /// </summary>
    public void ClearHandlers(int opCode, int subCode)
    {
        if (!_handlers.ContainsKey(opCode))
        { return; }

        Dictionary<int, List<NetMessageHandler>> opCodeDict = _handlers[opCode];
        if (!opCodeDict.ContainsKey(subCode))
        { return; }
        List<NetMessageHandler> subCodeList = opCodeDict[subCode];
        subCodeList.Clear();
    }

    /// <summary>
    /// Creates the nested dictionary and list on first use. A handler already in the list is not
    /// added again, even with a different highPriority, so its position does not change.
    /// highPriority puts the handler at the front: registering A, then B with priority, calls B and
    /// then A.
    /// </summary>
    public void RegisterHandler(int opCode, int subCode, NetMessageHandler handler, bool highPriority = false)
    {
        if (handler == null)
            return;
        Dictionary<int, List<NetMessageHandler>> opCodeDict = null;
        if (_handlers.ContainsKey(opCode))
        {
            opCodeDict = _handlers[opCode];
        }
        else
        {
            opCodeDict = new Dictionary<int, List<NetMessageHandler>>();
            _handlers[opCode] = opCodeDict;
        }

        List<NetMessageHandler> subCodeList = null;
        if (opCodeDict.ContainsKey(subCode))
        {
            subCodeList = opCodeDict[subCode];
            if (!subCodeList.Contains(handler))
            {
                if (highPriority)
                    subCodeList.Insert(0, handler);
                else
                    subCodeList.Add(handler);
            }
        }
        else
        {
            subCodeList = new List<NetMessageHandler>();
            opCodeDict[subCode] = subCodeList;
            if (highPriority)
                subCodeList.Insert(0, handler);
            else
                subCodeList.Add(handler);
        }
    }

    /// <summary>
    /// Removes only the first matching delegate. Unknown codes and handlers that are not in the
    /// list are ignored, and the emptied list stays registered.
    /// </summary>
    public void UnregisterHandler(int opCode, int subCode, NetMessageHandler handler)
    {
        if (handler == null)
            return;

        if (!_handlers.ContainsKey(opCode))
        { return; }

        Dictionary<int, List<NetMessageHandler>> opCodeDict = _handlers[opCode];
        if (!opCodeDict.ContainsKey(subCode))
        { return; }
        List<NetMessageHandler> subCodeList = opCodeDict[subCode];
        subCodeList.Remove(handler);
    }

    public void FireMessage(NetworkPacket msg)
    {
        if (msg == null)
            return;
        int opCode = msg.Opcode;
        int subCode = msg.Subcode;
        // Two hex digits each, lower-cased and joined by a semicolon: opcode 0x1A with subcode 3
        // gives "1a;03", the same key form Session uses for its sent-packet record.
        string msgPacketCode = string.Format("{0:X2};{1:X2}", opCode, subCode).ToLower();
        WinMsg.SendMsg(WinMsgType.ReceiveProto, msgPacketCode);

        try
        {
            // Only ProtoBuf.ProtoException is caught here. It logs the codes in hex and returns,
            // so no handler sees a packet that failed to decode.
            ParseNetworkPacket.ParsePackData(opCode, subCode, msg);
        }
        catch (ProtoBuf.ProtoException exception)
        {
            UnityEngine.Debug.LogError(exception.Message);
            UnityEngine.Debug.LogError(string.Format("错误的协议序列化: {0:X}  :  {1:X}", opCode, subCode));
            return;
        }
        string className = msg.ProtoClassName;
        mgDebug.NetRecv(string.Format("<color=red>S -> C: {0} ; {1} ;</color> {2}", msgPacketCode, className, msg.GetDebugStr()));

        Dictionary<int, List<NetMessageHandler>> opCodeDict;
        if (_handlers.ContainsKey(opCode))
        {
            opCodeDict = _handlers[opCode];
            if (opCodeDict.ContainsKey(subCode))
            {
                List<NetMessageHandler> subCodeList = opCodeDict[subCode];

                // Handlers run over a copy of the list. A handler can register or unregister for
                // the same pair during dispatch without breaking the loop, and the change takes
                // effect on the next packet.
                List<NetMessageHandler> sameMsg = new List<NetMessageHandler>(subCodeList);
                foreach (NetMessageHandler handler in sameMsg)
                    handler(msg);
                sameMsg.Clear();
            }
        }
    }
}

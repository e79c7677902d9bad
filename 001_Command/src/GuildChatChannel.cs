/*
 * A world of chat channel with no behaviour beyond the base.
 */
using core;
using UnityEngine;

public class GuildChatChannel : ChatChannel
{
}

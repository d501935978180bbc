/*
 * Per-user record against one ChatRoomMessage that stores UserId and CreateTime; the record is
 * reachable from the message's ChatRoomMessageDelete collection.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoomMessageDelete
{
    public Guid ChatRoomMessageDeleteId { get; set; }

    public Guid ChatRoomMessageId { get; set; }

    public Guid UserId { get; set; }

    public DateTime CreateTime { get; set; }

    public virtual ChatRoomMessage ChatRoomMessage { get; set; } = null!;
}

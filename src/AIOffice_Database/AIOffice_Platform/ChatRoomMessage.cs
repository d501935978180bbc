/*
 * Message in a chat room, identified by ChatRoomId without a navigation property, which may reply
 * to another message through RepliedMessageId. Its ChatRoomMessageDelete children refer back to it
 * by ChatRoomMessageId.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoomMessage
{
    public Guid ChatRoomMessageId { get; set; }

    public Guid ChatRoomId { get; set; }

    public string? Sender { get; set; }

    public Guid SenderUserId { get; set; }

    public string Content { get; set; } = null!;

    public DateTime CreateTime { get; set; }

    public Guid? RepliedMessageId { get; set; }

    public bool IsRetract { get; set; }

    public int MessageType { get; set; }

    public bool IsDelete { get; set; }

    public DateTime UpdateTime { get; set; }

    /// <summary>
    /// Index is a plain int, and nothing in this class assigns it or orders by it.
    /// </summary>
    public int Index { get; set; }

    public virtual ICollection<ChatRoomMessageDelete> ChatRoomMessageDelete { get; set; } = new List<ChatRoomMessageDelete>();
}

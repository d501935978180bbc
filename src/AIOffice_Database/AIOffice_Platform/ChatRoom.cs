/*
 * Chat room row holding integer key, state and permission codes. It owns ChatRoomMember and
 * ChatRoomPhoto rows, which refer back to it by ChatRoomId.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoom
{
    public Guid ChatRoomId { get; set; }

    public string ChatRoomName { get; set; } = null!;

    /// <summary>
    /// ChatRoomKey is an int that is separate from the Guid ChatRoomId.
    /// </summary>
    public int ChatRoomKey { get; set; }

    public int ChatRoomState { get; set; }

    public int ChatRoomPermission { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public virtual ICollection<ChatRoomMember> ChatRoomMember { get; set; } = new List<ChatRoomMember>();

    public virtual ICollection<ChatRoomPhoto> ChatRoomPhoto { get; set; } = new List<ChatRoomPhoto>();
}

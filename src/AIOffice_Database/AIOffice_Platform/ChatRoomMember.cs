/*
 * Membership row that ties a Guid MemberId to one ChatRoom and stores an owner flag, a
 * notification setting code and ReadProgress.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoomMember
{
    public Guid ChatRoomMemberId { get; set; }

    public Guid MemberId { get; set; }

    public Guid ChatRoomId { get; set; }

    public int MemberType { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    /// <summary>
    /// ReadProgress is a DateTime, not a message Index or id.
    /// </summary>
    public DateTime ReadProgress { get; set; }

    public bool IsOwner { get; set; }

    public int NotificationSetting { get; set; }

    public virtual ChatRoom ChatRoom { get; set; } = null!;
}

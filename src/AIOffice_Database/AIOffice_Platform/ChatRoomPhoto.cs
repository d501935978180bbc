/*
 * Image file name attached to a ChatRoom, together with a modifier name and ModifyId. Unlike on
 * Announcement and CompanyMember, ModifyId here is a Guid rather than a string.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoomPhoto
{
    public Guid ChatRoomPhotoId { get; set; }

    public Guid ChatRoomId { get; set; }

    public string FileName { get; set; } = null!;

    public string Modifier { get; set; } = null!;

    public Guid ModifyId { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public virtual ChatRoom ChatRoom { get; set; } = null!;
}

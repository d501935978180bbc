/*
 * Room membership record with invite and approval state codes; it holds only ChatRoomId and has no
 * navigation property.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChatRoomMemberTemp
{
    public Guid ChatRoomMemberTempId { get; set; }

    public Guid UserId { get; set; }

    public int InviteState { get; set; }

    public int ApproveState { get; set; }

    public Guid ChatRoomId { get; set; }
}

/*
 * Tracks a user's friend link: an email, an optional FriendId that can be unset, an integer invite
 * state, a deletion flag and times.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class FriendInfo
{
    public System.Guid FriendInfoId { get; set; }

    public System.Guid UserId { get; set; }

    public bool IsDelete { get; set; }

    public string? FriendEmail { get; set; }

    public System.Guid? FriendId { get; set; }

    public System.DateTime CreateTime { get; set; }

    public System.DateTime UpdateTime { get; set; }

    public int InviteState { get; set; }
}

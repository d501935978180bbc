/*
 * A user's profile keyed to a UserId string. Name and email are required; phone, address, birthday
 * and image extension are nullable. It also holds an integer Sex, IsDisable and IsDelete flags,
 * and creation and update times.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class UserInfo
{
    public Guid UserInfoId { get; set; }

    public string UserId { get; set; } = null!;

    public string Name { get; set; } = null!;

    public string Email { get; set; } = null!;

    public string? PhoneNumber { get; set; }

    public string? Address { get; set; }

    public DateTime? Birthday { get; set; }

    public int Sex { get; set; }

    public string? ImageExtension { get; set; }

    public bool IsDisable { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }
}

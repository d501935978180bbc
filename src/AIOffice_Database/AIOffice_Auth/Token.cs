/*
 * One stored JWT string, tied to the user it belongs to.
 */
using System;

namespace AIOffice_Database.AIOffice_Auth;

public partial class Token
{
    public Guid TokenId { get; set; }

    public string UserId { get; set; } = null!;

    public string JwtToken { get; set; } = null!;
}

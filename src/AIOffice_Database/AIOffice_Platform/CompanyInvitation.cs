/*
 * An invitation row tied to one company through CompanyId and its Company navigation.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CompanyInvitation
{
    public Guid CompanyInvitationId { get; set; }

    public Guid CompanyId { get; set; }

    public virtual Company Company { get; set; } = null!;
}

/*
 * Defines a form category by integer id, display name and description; Form rows point to it
 * through FormTypeId.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class FormType
{
    public int FormTypeId { get; set; }

    public string DisplayName { get; set; } = null!;

    public string Description { get; set; } = null!;

    public virtual ICollection<Form> Form { get; set; } = new List<Form>();
}

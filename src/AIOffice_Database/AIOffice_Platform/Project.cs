/*
 * Entity tying a project, keyed by ProjectId, to its owning Company through CompanyId.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform
{
  public class Project
  {
    public Guid ProjectId { get; set; }
    public Guid CompanyId { get; set; }
        public virtual Company Company { get; set; }
  }
}

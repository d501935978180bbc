/*
 * Holds one log record of a form approval's step and status, with the modifier's name and id and
 * the creation and update times, linked to its parent FormApproval.
 */
using System;
using AIOffice_Database.AIOffice_Platform;
namespace AIOffice_Database.AIOffice_Platform
{
public class FormApprovalLog {
        public Guid FormApprovalLogId { get; set; }
        /// <summary>
        /// Identifies the parent approval that the FormApproval navigation property below refers
        /// to.
        /// </summary>
        public Guid FormApprovalId { get; set; }
        public int ApprovalStep { get; set; }
        public int ApprovalStatus { get; set; }
        public string Modifier { get; set; }
        public string ModifyId { get; set; }
        public System.DateTime CreateTime { get; set; }
        public System.DateTime UpdateTime { get; set; }
        public virtual FormApproval FormApproval { get; set; }
}
}

/*
 * Holds a dated journal description with an integer status and audit fields; EntryDate is a date
 * with no time part.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class JournalEntry
{
    public System.Guid JournalId { get; set; }

    public System.DateOnly EntryDate { get; set; }

    public string Description { get; set; } = null!;

    public int Status { get; set; }

    public string? ModifyId { get; set; }

    public string?   Modifier { get; set; }
}

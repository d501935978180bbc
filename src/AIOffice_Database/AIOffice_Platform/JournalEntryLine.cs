/*
 * A line of a journal, holding decimal Debit and Credit amounts for one account, plus an optional
 * note.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class JournalEntryLine
{
    public System.Guid LineId { get; set; }

    public System.Guid JournalId { get; set; }

    public System.Guid AccountId { get; set; }

    public decimal Debit { get; set; }

    public decimal Credit { get; set; }

    public string? Note { get; set; }
}

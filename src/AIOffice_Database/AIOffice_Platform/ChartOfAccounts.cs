/*
 * Account row that forms a tree of codes: the nullable ParentCode refers by AccountCode, and Level
 * and IsLeaf are stored values.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class ChartOfAccounts
{
    public string AccountCode { get; set; } = null!;

    public string AccountName { get; set; } = null!;

    public string? ParentCode { get; set; }

    public int Type { get; set; }

    public int Level { get; set; }

    public bool IsLeaf { get; set; }
}

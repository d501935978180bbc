/*
 * Plain data class describing a file tied to a chat room message, carrying timestamps, a modifier,
 * a delete flag and a content type, linked by ChatRoomMessageId.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public class ChatRoomMessageFile
{
    public Guid ChatRoomMessageFileId { get; set; }

    public Guid ChatRoomMessageId { get; set; }

    public string FileName { get; set; } = null!;

    public string Modifier { get; set; } = null!;

    public Guid ModifyId { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }

    public int ContentType { get; set; }

    /// <summary>
    /// The null! initializer only silences nullable warnings, so this stays null until assigned or
    /// loaded.
    /// </summary>
    public virtual ChatRoomMessage ChatRoomMessage { get; set; } = null!;
}

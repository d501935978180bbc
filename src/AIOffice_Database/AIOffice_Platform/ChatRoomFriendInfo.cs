/*
 * Plain mutable record with no behaviour, pairing a user id with a friend's email, a delete flag
 * and two timestamps.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform
{
    public class ChatRoomFriendInfo
    {
        public Guid ChatRoomFriendId { get; set; }
        public Guid UserId { get; set; }
        public bool IsDelete { get; set; }
        public string FriendEmail { get; set; }
        /// <summary>
        /// Nullable, so an entry can hold a friend email without any friend id.
        /// </summary>
        public Guid? FriendId { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set;}
    }
}

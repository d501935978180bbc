/*
 * Maps the platform's entities to PostgreSQL tables with Entity Framework Core. The constructor
 * takes options built elsewhere, a DbSet exposes each mapped entity, and OnModelCreating declares
 * keys, column types, lengths, defaults, comments, indexes and foreign keys. EF runs
 * OnModelCreating once per context type and caches the model, so edits here affect every instance
 * and reach the database only through a migration. Apart from the string account code, every
 * primary key is marked ValueGeneratedNever, so callers assign keys before saving. Most foreign
 * keys use ClientSetNull, so dependent rows must be dealt with before a principal is deleted, and
 * the member permission list is stored as jsonb through a converter and comparer.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace AIOffice_Database.AIOffice_Platform
{
    /// <summary>
    /// A DbContext that gets its options only through the constructor. There is no OnConfiguring
    /// override, so whoever builds the options must set the provider and connection string, usually
    /// a dependency-injection registration. An instance tracks the entities it loads and is not
    /// thread-safe, so each unit of work should use its own instance.
    /// </summary>
    public class DataBase_AIOffice_PlatformContext : DbContext
    {
        /// <summary>
        /// Hands the options straight to DbContext. The generic parameter lets a container keep a
        /// separate option set for this context type, so it resolves with its own provider
        /// settings.
        /// </summary>
        public DataBase_AIOffice_PlatformContext(DbContextOptions<DataBase_AIOffice_PlatformContext> options)
            :base(options)
        { 
        }

        /// <summary>
        /// The sets are virtual so a derived class or mocking library can override them, and each
        /// one gives queries and change tracking for one table. OnModelCreating sets no global
        /// query filter, so rows whose IsDelete flag is set still come back from these sets unless
        /// a query filters them out itself.
        /// </summary>
        public virtual DbSet<Announcement> Announcement { get; set; }
        public virtual DbSet<AnnouncementFile> AnnouncementFile { get; set; }
        public virtual DbSet<Calendar> Calendar { get; set; }
        public virtual DbSet<CalendarNotification> CalendarNotification { get; set; }
        public virtual DbSet<CalendarUser> CalendarUser { get; set; }
        public virtual DbSet<ChartOfAccounts> ChartOfAccounts { get; set; }
        public virtual DbSet<ChatRoom> ChatRoom { get; set; }
        public virtual DbSet<ChatRoomMember> ChatRoomMember { get; set; }
        public virtual DbSet<ChatRoomMemberTemp> ChatRoomMemberTemp { get; set; }
        public virtual DbSet<ChatRoomMessage> ChatRoomMessage { get; set; }
        public virtual DbSet<ChatRoomMessageDelete> ChatRoomMessageDelete { get; set; }
        public virtual DbSet<ChatRoomPhoto> ChatRoomPhoto { get; set; }
        public virtual DbSet<Company> Company { get; set; }
        public virtual DbSet<CompanyAccounts> CompanyAccounts { get; set; }
        public virtual DbSet<CompanyDepartment> CompanyDepartment { get; set; }
        public virtual DbSet<CompanyInvitation> CompanyInvitation { get; set; }
        public virtual DbSet<CompanyMember> CompanyMember { get; set; }
        public virtual DbSet<CompanyPermission> CompanyPermission { get; set; }
        public virtual DbSet<CompanyPermissionCategory> CompanyPermissionCategory { get; set; }
        public virtual DbSet<CompanyRole> CompanyRole { get; set; }
        public virtual DbSet<Document> Document { get; set; }
        public virtual DbSet<DocumentFile> DocumentFile { get; set; }
        public virtual DbSet<Form> Form { get; set; }
        public virtual DbSet<FormApproval> FormApproval { get; set; }
        public virtual DbSet<FormAttachment> FormAttachment { get; set; }
        public virtual DbSet<FormItem> FormItem { get; set; }
        public virtual DbSet<FormSnapshot> FormSnapshot { get; set; }
        public virtual DbSet<FormSub> FormSub { get; set; }
        public virtual DbSet<FormType> FormType { get; set; }
        public virtual DbSet<FriendInfo> FriendInfo { get; set; }
        public virtual DbSet<JournalEntry> JournalEntry { get; set; }
        public virtual DbSet<JournalEntryLine> JournalEntryLine { get; set; }
        public virtual DbSet<Notification> Notification { get; set; }
        public virtual DbSet<Plan> Plan { get; set; }
        public virtual DbSet<PlanMember> PlanMember { get; set; }
        public virtual DbSet<TimeCard> TimeCard { get; set; }
        public virtual DbSet<UserInfo> UserInfo { get; set; }
        public virtual DbSet<UserPlan> UserPlan { get; set; }

        /// <summary>
        /// Whatever is declared here must match the real database, because queries are built from
        /// this model and migrations create the schema from it. Nothing is checked on the client:
        /// required, max-length and precision rules are enforced by PostgreSQL during SaveChanges,
        /// and violations surface as a DbUpdateException that rolls back the whole save. None of
        /// the indexes in this model is unique, so the database never rejects duplicate emails,
        /// usernames, codes or link rows.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Bulletin posts. Publisher links to a company member, but DepartmentName and
            // PublisherName are text copies stored at posting time with no foreign key. Renaming a
            // department or member later therefore leaves existing posts showing the old names.
            modelBuilder.Entity<Announcement>(entity =>
            {
                // HasName fixes the primary-key constraint name that migrations emit and that
                // PostgreSQL reports in key-violation errors. Changing it is a schema change that
                // needs a migration.
                entity.HasKey(e => e.AnnouncementId)
                    .HasName("_announcement__pk");

                entity.HasIndex(e => e.PublisherId, "announcement_publisherid_idx");

                // ValueGeneratedNever means EF inserts whatever key the entity already holds. The
                // caller must set a distinct value before Add, and reusing a key fails at
                // SaveChanges with a primary-key violation. HasComment only writes a column
                // comment into the schema and has no effect at run time.
                entity.Property(e => e.AnnouncementId)
                    .ValueGeneratedNever()
                    .HasComment("公布欄識別項");

                entity.Property(e => e.AnnouncementType).HasComment("公布類別");

                // IsRequired makes the column NOT NULL, and EF sends a null straight to the
                // database, which rejects it. Content has no length limit, unlike Title, No and
                // DepartmentName, which are capped at 50 characters.
                entity.Property(e => e.Content)
             .IsRequired(true)
             .HasComment("公布內容");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                // HasMaxLength(50) becomes varchar(50). PostgreSQL rejects a longer value with an
                // error rather than truncating it, and EF does not check lengths first, so a
                // 51-character department name makes the whole SaveChanges fail.
                entity.Property(e => e.DepartmentName)
                     .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("發文單位(快照)");

                entity.Property(e => e.EndDate).HasComment("結束日期");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                // Modifier keeps the editor's name as text next to the ModifyId key, so the name
                // is a copy and is not updated when the editor is renamed. The same pair recurs on
                // most editable entities below.
                entity.Property(e => e.Modifier)
                     .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                    .IsRequired(true)
                    .HasComment("修改人員識別項");

                // No is a required serial of up to 50 characters. It has no default, sequence or
                // unique index, so the code that saves the row must build the value and keep it
                // from repeating. The same holds for the No columns on Company, Document and Form.
                entity.Property(e => e.No)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("流水號");

                entity.Property(e => e.PublisherId).HasComment("刊登人員");

                // PublisherName is unbounded character varying and accepts any length, but the
                // matching snapshot column on Document is limited to 50. Copying a long name from
                // an announcement into a document can therefore fail at save time.
                entity.Property(e => e.PublisherName)
                    .IsRequired(true)
                      .HasColumnType("character varying")
                         .HasComment("發文者(快照)");

                entity.Property(e => e.StartDate)
                      .HasComment("開始日期");

                // State stores a status code whose column comment gives 1 as posted and 2 as taken
                // down. No default or check constraint restricts it, so any other number is stored
                // as given.
                entity.Property(e => e.State).HasComment("公布狀態(1.刊登中 2.已下架)");

                entity.Property(e => e.Title)
                     .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("標題");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                // ClientSetNull puts no ON DELETE action on the database constraint. EF only nulls
                // PublisherId on dependents it is tracking when the member is deleted. Deleting a
                // member whose announcements are not loaded fails with a foreign-key violation,
                // and if PublisherId is non-nullable EF cannot null it and the save fails as well.
                entity.HasOne(d => d.Publisher)
                    .WithMany(p => p.Announcement)
                    .HasForeignKey(d => d.PublisherId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("announcement_companymember_fk");
            });

            // Files attached to an announcement through AnnouncementId. Because the relationship
            // uses ClientSetNull, the files must be removed or re-pointed before the announcement
            // row itself can be deleted.
            modelBuilder.Entity<AnnouncementFile>(entity =>
            {
                entity.HasKey(e => e.AnnouncementFileId)
                    .HasName("_announcementfile__pk");

                entity.HasIndex(e => e.AnnouncementId, "announcementfile_announcementid_idx");

                entity.Property(e => e.AnnouncementFileId)
                    .ValueGeneratedNever()
                    .HasComment("公布檔案識別項");

                entity.Property(e => e.AnnouncementId)
                    .HasComment("公布欄識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.FileName)
                     .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("檔案名稱");

                entity.Property(e => e.Modifier)
                     .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                    .IsRequired(true)
                    .HasComment("修改人員識別項");

                entity.HasOne(d => d.Announcement)
                    .WithMany(p => p.AnnouncementFile)
                    .HasForeignKey(d => d.AnnouncementId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("announcementfile_announcement_fk");
            });

            // Calendar events. No relationship to a user is configured: UserId is a plain required
            // column, so the database does not check that it names an existing user. Start and end
            // dates and times are stored in separate columns, and nothing enforces that the end
            // comes after the start.
            modelBuilder.Entity<Calendar>(entity =>
            {
                entity.HasKey(e => e.CalendarId)
                    .HasName("_calendar__pk");

                // The index name mentions an owner while the indexed column is UserId. The name is
                // only a label in the database, and lookups by UserId use the index either way.
                entity.HasIndex(e => e.UserId, "IX_Calendar_OwnerId");

                entity.Property(e => e.CalendarId)
                    .ValueGeneratedNever()
                    .HasComment("行事曆識別項");

                entity.Property(e => e.CalendarTypeId).HasComment("行事曆類別");

                // IsFixedLength with length 7 gives a char(7) column, which fits a value such as
                // #1A2B3C exactly. PostgreSQL pads shorter values with spaces, so #FFF is read
                // back as #FFF followed by three spaces, and comparisons must trim it.
                entity.Property(e => e.Color)
                    .HasMaxLength(7)
                    .IsFixedLength()
                    .HasComment("色碼");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.EndDate).HasComment("結束日期");

                entity.Property(e => e.EndTime).HasComment("結束時間");

                entity.Property(e => e.Location)
                    .HasMaxLength(50)
                    .HasComment("地點");

                entity.Property(e => e.Remark).HasComment("備註");

                entity.Property(e => e.StartDate).HasComment("開始日期");

                entity.Property(e => e.StartTime).HasComment("開始時間");

                entity.Property(e => e.TimeTypeId).HasComment("時間類別");

                entity.Property(e => e.Title)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("名稱");

                entity.Property(e => e.UserId)
                    .IsRequired(true)
                    .HasComment("使用者識別項");
            });

            // Reminders for a calendar event, one row per reminder, so an event can have several.
            // NotificationType is a code whose comment gives 1 as system and 2 as email, and
            // NotificationTime says when it is due.
            modelBuilder.Entity<CalendarNotification>(entity =>
            {
                entity.HasKey(e => e.CalendarNotificationId)
                    .HasName("_calendarnotification__pk");

                entity.HasIndex(e => e.CalendarId, "IX_CalendarNotification_CalendarId");

                entity.Property(e => e.CalendarNotificationId)
                    .ValueGeneratedNever()
                    .HasComment("行事曆通知識別項");

                entity.Property(e => e.CalendarId)
                    .HasComment("行事曆識別項");

                entity.Property(e => e.NotificationTime)
                    .HasComment("通知時間");

                entity.Property(e => e.NotificationType)
                    .HasComment("類別(1.系統2.Email)");

                entity.HasOne(d => d.Calendar)
                    .WithMany(p => p.CalendarNotification)
                    .HasForeignKey(d => d.CalendarId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("calendarnotification_calendar_fk");
            });

            // Links users to calendar events, with separate indexes for lookups by user and by
            // event. Since no unique index covers the pair, the same user can be attached to one
            // event more than once unless the caller checks first.
            modelBuilder.Entity<CalendarUser>(entity =>
            {
                entity.HasKey(e => e.CalendarUserId)
                    .HasName("_calendaruser__pk");

                entity.HasIndex(e => e.UserId, "IX_CalendarUser_AccountId");

                entity.HasIndex(e => e.CalendarId, "IX_CalendarUser_CalendarId");

                entity.Property(e => e.CalendarUserId)
                    .ValueGeneratedNever()
                    .HasComment("行事曆使用者識別項");

                entity.Property(e => e.CalendarId)
                    .HasComment("行事曆識別項");

                entity.Property(e => e.UserId)
                    .IsRequired(true)
                    .HasComment("使用者識別項");

                entity.HasOne(d => d.Calendar)
                    .WithMany(p => p.CalendarUser)
                    .HasForeignKey(d => d.CalendarId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("calendaruser_calendar_fk");
            });

            // The account catalogue, stored as a tree keyed by account code. ParentCode is not
            // tied to another row by any foreign key, so the database does not keep the tree's
            // shape. Level and IsLeaf are stored values rather than derived ones, so they stay
            // correct only if the code that adds or moves accounts updates them.
            modelBuilder.Entity<ChartOfAccounts>(entity =>
            {
                // A natural string key needs no value generation. EF inserts the code as given,
                // and a repeated code fails with a primary-key violation.
                entity.HasKey(e => e.AccountCode)
                    .HasName("chartofaccounts_pk");

                entity.Property(e => e.AccountCode)
            .HasColumnType("character varying")
                    .HasComment("會計科目代碼");

                entity.Property(e => e.AccountName)
                    .HasColumnType("character varying")
                        .IsRequired(true)
                    .HasComment("會計科目名稱");

                entity.Property(e => e.IsLeaf).HasComment("子節點");

                entity.Property(e => e.Level).HasComment("層級");

                entity.Property(e => e.ParentCode)
                    .HasColumnType("character varying")
                    .HasComment("父科目代碼");

                // Type holds the account class. Its comment names five classes (assets,
                // liabilities, equity, income, expenses) but does not fix their numeric codes, so
                // that mapping is not defined in this model.
                entity.Property(e => e.Type).HasComment("資產、負債、權益、收入、費用");
            });

            // Chat rooms. Each of the three code columns has a database default of 1. EF leaves
            // the column out of the insert when the entity still holds the property type's default
            // value, then reads the stored value back after the insert.
            modelBuilder.Entity<ChatRoom>(entity =>
            {
                entity.HasKey(e => e.ChatRoomId)
                    .HasName("_chatroom__pk");

                entity.ToTable(tb => tb.HasComment("聊天室"));

                entity.Property(e => e.ChatRoomId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室識別項");

                // For example, if ChatRoomKey is a non-nullable int left at 0, the insert omits
                // it, the database stores 1 (a one-to-one room per the comment), and the entity
                // shows 1 after SaveChanges. As a result, 0 can never be saved through EF for such
                // a column.
                entity.Property(e => e.ChatRoomKey)
                    .HasDefaultValue(1)
                    .HasComment("1:單人聊天室 2:多人聊天室");

                entity.Property(e => e.ChatRoomName)
                    .HasMaxLength(50)
                    .HasComment("聊天室名稱");

                // ChatRoomPermission and ChatRoomState follow the same default rule. Per their
                // comments, 1 means approval is needed to join (versus free to join) and 1 means
                // private (versus public).
                entity.Property(e => e.ChatRoomPermission)
                    .HasDefaultValue(1)
                    .HasComment("1:批准加入 2:自由加入");

                entity.Property(e => e.ChatRoomState)
                    .HasDefaultValue(1)
                    .HasComment("1:私人 2:公開");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");
            });

            // A user's or bot's membership in a room, with the member's notification choice and
            // read position. No unique index covers ChatRoomId and MemberId together, so callers
            // must look for an existing row before adding a member.
            modelBuilder.Entity<ChatRoomMember>(entity =>
            {
                entity.HasKey(e => e.ChatRoomMemberId)
                    .HasName("_chatroommember__pk");

                entity.ToTable(tb => tb.HasComment("聊天室成員"));

                entity.HasIndex(e => e.ChatRoomId, "IX_ChatRoomMember_ChatRoomId");

                entity.Property(e => e.ChatRoomMemberId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室成員識別項");

                entity.Property(e => e.ChatRoomId)
                    .HasComment("聊天室識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.IsDelete)
                     .HasComment("是否刪除");

                entity.Property(e => e.IsOwner).HasComment("是否為管理者");

                entity.Property(e => e.MemberId)
                    .HasComment("成員識別項");

                // MemberType and NotificationSetting both default to 1 in the database: a user,
                // and notify only when mentioned, per the comments. The default applies when the
                // property is left at its type's default.
                entity.Property(e => e.MemberType)
                    .HasDefaultValue(1)
                    .HasComment("1:使用者 2:機器人");

                entity.Property(e => e.NotificationSetting)
                    .HasDefaultValue(1)
                    .HasComment("1:只有標註自己才要通知 2:所有訊息通知 3:關閉");

                // ReadProgress records how far the member has read. It is a plain column with no
                // link to a message row, so its meaning depends entirely on the code that writes
                // it.
                entity.Property(e => e.ReadProgress).HasComment("讀取訊息進度");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                // No OnDelete is given, so EF Core's default applies. That default cascades when
                // ChatRoomId is non-nullable and nulls tracked dependents when it is optional.
                // Setting IsDelete on the room does not touch its member rows in either case.
                entity.HasOne(d => d.ChatRoom)
                    .WithMany(p => p.ChatRoomMember)
                    .HasForeignKey(d => d.ChatRoomId)
                    .HasConstraintName("_chatroommember__chatroom_fk");
            });

            // Pending room membership, tracked through two separate states, approval and
            // invitation, each starting at 1 by database default. No foreign key ties ChatRoomId
            // here to a room, so these rows can exist for a room id that has no row.
            modelBuilder.Entity<ChatRoomMemberTemp>(entity =>
            {
                entity.HasKey(e => e.ChatRoomMemberTempId)
                    .HasName("chatroommembertemp_pk");

                entity.ToTable(tb => tb.HasComment("聊天室成員暫存表"));

                entity.Property(e => e.ChatRoomMemberTempId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室成員暫存表識別項");

                // Per the comment, ApproveState runs 1 not yet approved, 2 in approval, 3
                // approved, 4 rejected. InviteState uses the same four-step numbering for
                // invitations.
                entity.Property(e => e.ApproveState)
                    .HasDefaultValue(1)
                    .HasComment("1:尚未批准 2:批准中 3:批准成功 4:批准失敗");

                entity.Property(e => e.ChatRoomId)
                   .HasComment("聊天室識別項");

                entity.Property(e => e.InviteState)
                       .HasDefaultValue(1)
                       .HasComment("1:尚未邀請 2:邀請中 3:邀請成功 4:邀請失敗");

                entity.Property(e => e.UserId).HasComment("成員使用者識別項");
            });

            // Messages in a room. ChatRoomId, SenderUserId and RepliedMessageId are plain columns
            // with no configured relationships. The database therefore accepts a reply to a
            // message id that does not exist, and deleting a room leaves its messages in place.
            modelBuilder.Entity<ChatRoomMessage>(entity =>
            {
                entity.HasKey(e => e.ChatRoomMessageId)
                    .HasName("_chatroommessage__pk");

                entity.ToTable(tb => tb.HasComment("聊天室訊息"));

                entity.Property(e => e.ChatRoomMessageId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室訊息識別項");

                entity.Property(e => e.ChatRoomId)
                    .HasComment("聊天室識別項");

                entity.Property(e => e.Content)
                    .HasColumnType("character varying")
                    .HasComment("訊息內容");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                // Index has a database default of 0, which equals an int's own default, so leaving
                // it unset stores 0. No sequence or unique index backs it, so the code that saves
                // messages must number them within a room and avoid repeats.
                entity.Property(e => e.Index)
                         .HasDefaultValue(0)
                    .HasComment("流水號");

                entity.Property(e => e.IsDelete)
                        .HasComment("是否刪除");

                // IsRetract and IsDelete are independent flags on the message. Deletions recorded
                // per user go into ChatRoomMessageDelete instead of changing this row.
                entity.Property(e => e.IsRetract).HasComment("是否收回");

                // MessageType defaults to 1, a plain message. 2 marks contact details and 3 an
                // uploaded image or file, and Content is unbounded text for all three.
                entity.Property(e => e.MessageType)
                    .HasDefaultValue(1)
                    .HasComment("1:訊息 2:聯絡資訊 3:上傳檔案(圖片/檔案)");

                entity.Property(e => e.RepliedMessageId)
                         .HasComment("被回覆的訊息識別項");

                entity.Property(e => e.Sender)
                          .IsRequired(true)

                    .HasMaxLength(50)
                     .HasComment("訊息發送人");

                entity.Property(e => e.SenderUserId)
                    .HasComment("訊息發送人識別項");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");
            });

            // Records that a user deleted a message, as rows kept apart from the message itself,
            // so the message row stays intact. Nothing prevents two rows for the same user and
            // message.
            modelBuilder.Entity<ChatRoomMessageDelete>(entity =>
            {
                entity.HasKey(e => e.ChatRoomMessageDeleteId)
                    .HasName("_chatroommessagemember__pk");

                entity.ToTable(tb => tb.HasComment("聊天室訊息刪除紀錄"));

                entity.HasIndex(e => e.ChatRoomMessageId, "IX_ChatRoomMessageDelete_ChatRoomMessageId");

                entity.Property(e => e.ChatRoomMessageDeleteId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室訊息刪除識別項");

                entity.Property(e => e.ChatRoomMessageId)
                    .HasComment("訊息識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.UserId)
                    .HasComment("聊天室成員識別項");

                // Default delete behaviour applies here too. Whether removing a message also
                // removes these rows depends on whether ChatRoomMessageId is nullable.
                entity.HasOne(d => d.ChatRoomMessage)
                    .WithMany(p => p.ChatRoomMessageDelete)
                    .HasForeignKey(d => d.ChatRoomMessageId)
                    .HasConstraintName("chatroommessagedelete_chatroommessage_fk");
            });

            // Photos of a room. FileName is required and limited to 50 characters including any
            // extension, so longer uploaded names must be shortened before saving. The
            // relationship to the room takes EF's default delete behaviour.
            modelBuilder.Entity<ChatRoomPhoto>(entity =>
            {
                entity.HasKey(e => e.ChatRoomPhotoId)
                    .HasName("chatroomphoto_pk");

                entity.ToTable(tb => tb.HasComment("聊天室照片"));

                entity.HasIndex(e => e.ChatRoomId, "IX_ChatRoomPhoto_ChatRoomId");

                entity.Property(e => e.ChatRoomPhotoId)
                    .ValueGeneratedNever()
                    .HasComment("聊天室照片識別項");

                entity.Property(e => e.ChatRoomId)
                    .HasComment("聊天室識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.FileName)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("檔案名稱");

                entity.Property(e => e.IsDelete)
                        .HasComment("是否刪除");

                entity.Property(e => e.Modifier)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                        .HasComment("修改人員識別項");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.ChatRoom)
                    .WithMany(p => p.ChatRoomPhoto)
                    .HasForeignKey(d => d.ChatRoomId)
                    .HasConstraintName("chatroomphoto_chatroom_fk");
            });

            // Companies. OwnerId is required and indexed but has no configured relationship, so
            // the database does not check it against any user row. CompanyOwner is a separate
            // free-text name that is not kept in step with OwnerId.
            modelBuilder.Entity<Company>(entity =>
            {
                entity.HasKey(e => e.CompanyId)
                    .HasName("company_pk");

                entity.HasIndex(e => e.OwnerId, "company_ownerid_idx");

                entity.Property(e => e.CompanyId)
                    .ValueGeneratedNever()
                    .HasComment("公司識別項");

                entity.Property(e => e.Address)
                    .HasMaxLength(50)
                    .HasComment("地址");

                entity.Property(e => e.CompanyName)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("名稱");

                entity.Property(e => e.CompanyOwner)
                    .HasMaxLength(50)
                    .HasComment("持有者名稱");

                entity.Property(e => e.CompanyTax)
                    .HasMaxLength(50)
                    .HasComment("統一編號");

                entity.Property(e => e.CompanyTel)
                    .HasMaxLength(50)
                    .HasComment("連絡電話");

                entity.Property(e => e.ContactsName)
                    .HasMaxLength(50)
                    .HasComment("聯絡窗口");

                entity.Property(e => e.ContactsTel)
                    .HasMaxLength(50)
                    .HasComment("聯絡窗口電話");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.No)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("流水號");

                entity.Property(e => e.OwnerId)
                    .IsRequired(true)
                    .HasComment("持有者識別項");

                entity.Property(e => e.Remark).HasComment("備註");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");
            });

            // The same account columns as ChartOfAccounts, but keyed by a separate Id. AccountCode
            // is therefore not unique here and the same code can appear in several rows. No
            // constraint links a row to the catalogue or to its parent code.
            modelBuilder.Entity<CompanyAccounts>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("companyaccounts_pk");

                entity.Property(e => e.Id).ValueGeneratedNever();

                entity.Property(e => e.AccountCode)
                           .IsRequired(true)
                    .HasColumnType("character varying")
                    .HasComment("會計科目代碼");

                entity.Property(e => e.AccountName)
                    .IsRequired(true)
                    .HasColumnType("character varying")
                    .HasComment("會計科目名稱");

                entity.Property(e => e.IsLeaf).HasComment("子節點");

                entity.Property(e => e.Level).HasComment("層級");

                entity.Property(e => e.ParentCode)
                    .HasColumnType("character varying")
                    .HasComment("父科目代碼");

                entity.Property(e => e.Type).HasComment("資產、負債、權益、收入、費用");
            });

            // Departments of a company. IsDisable is only a flag, and disabling a department
            // leaves every CompanyMember that points to it unchanged.
            modelBuilder.Entity<CompanyDepartment>(entity =>
            {
                entity.HasKey(e => e.CompanyDepartmentId)
                    .HasName("_companydepartment__pk");

                entity.HasIndex(e => e.CompanyId, "IX_CompanyDepartment_CompanyId");

                entity.Property(e => e.CompanyDepartmentId).ValueGeneratedNever();

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.DepartmentName)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("部門名稱");

                entity.Property(e => e.IsDisable).HasComment("是否停用");

                entity.Property(e => e.Modifier)
                           .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.ModifyId)
                                .IsRequired(true);

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Company)
                    .WithMany(p => p.CompanyDepartment)
                    .HasForeignKey(d => d.CompanyId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("companydepartment_company_fk");
            });

            // A user's membership in a company, linking to the company, a department and a role
            // and carrying a permission list. The single-column indexes serve lookups by company,
            // department, role, user and username. None of them is unique, so one user can hold
            // several membership rows in the same company unless callers check.
            modelBuilder.Entity<CompanyMember>(entity =>
            {
                entity.HasKey(e => e.CompanyMemberId)
                    .HasName("companymember_pk");

                // A GIN index on the jsonb Permissions column lets PostgreSQL answer containment
                // tests with the @> operator without scanning every member. It does not help
                // queries that compare the whole column for equality or filter after loading rows
                // into memory.
                entity.HasIndex(e => e.Permissions, "IX_CompanyMember_Permissions")
                    .HasMethod("gin");

                entity.HasIndex(e => e.CompanyId, "companymember_companyid_idx");

                entity.HasIndex(e => e.DepartmentId, "companymember_departmentid_idx");

                entity.HasIndex(e => e.RoleId, "companymember_roleid_idx");

                entity.HasIndex(e => e.UserId, "companymember_userid_idx");

                entity.HasIndex(e => e.Username, "companymember_username_idx");

                entity.Property(e => e.CompanyMemberId)
                    .ValueGeneratedNever()
                    .HasComment("公司成員識別項");

                entity.Property(e => e.CompanyId)
                    .HasComment("公司識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.DepartmentId)
                    .HasComment("部門識別項");

                entity.Property(e => e.IsDelete)
                     .HasComment("是否刪除");

                entity.Property(e => e.Modifier)
                     .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                    .IsRequired(true)
                    .HasComment("修改人員識別項");

                entity.Property(e => e.No)
                    .HasMaxLength(50)
                    .HasComment("員工編號");

                // The list is written as a JSON array string with default System.Text.Json
                // settings and parsed back on read, so ["a","b"] is stored as that jsonb array. A
                // null list on insert is left out of the insert, and the database default of an
                // empty array applies. The comparer lets EF see edits made in place: it snapshots
                // a ToList copy, compares element by element in order, and combines element
                // hashes. Adding an item, or reordering ["a","b"] to ["b","a"], therefore marks
                // the column modified.
                entity.Property(e => e.Permissions)
                                 .IsRequired(true)
             .HasDefaultValueSql("'[]'::jsonb")
                     .HasColumnType("jsonb")
                    .HasComment("權限")
                            .HasConversion(
                        v => System.Text.Json.JsonSerializer.Serialize(v, (System.Text.Json.JsonSerializerOptions)null),
                        v => System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<string>>(v,
                         (System.Text.Json.JsonSerializerOptions)null),
                        new Microsoft.EntityFrameworkCore.ChangeTracking.ValueComparer<System.Collections.Generic.List<string>>(
                            (c1, c2) => c1.SequenceEqual(c2),
                            c => c.Aggregate(0, (a, v) => HashCode.Combine(a, v.GetHashCode())),
                            c => c.ToList()));

                entity.Property(e => e.RoleId)
                    .HasComment("職稱識別項");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.Property(e => e.UserId)
                       .IsRequired(true)
                    .HasComment("使用者識別項");

                entity.Property(e => e.Username)
                     .IsRequired(true)
                    .HasMaxLength(50);

                // The company relationship uses ClientSetNull, so a company with members can be
                // deleted only after its member rows are handled. The Department and Role
                // relationships below set no OnDelete and take EF's default, which cascades only
                // when their foreign keys are non-nullable.
                entity.HasOne(d => d.Company)
                    .WithMany(p => p.CompanyMember)
                    .HasForeignKey(d => d.CompanyId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("companymember_company_fk");

                entity.HasOne(d => d.Department)
                    .WithMany(p => p.CompanyMember)
                    .HasForeignKey(d => d.DepartmentId)
                    .HasConstraintName("companymember_companydepartment_fk");

                entity.HasOne(d => d.Role)
                    .WithMany(p => p.CompanyMember)
                    .HasForeignKey(d => d.RoleId)
                    .HasConstraintName("companymember_companyrole_fk");
            });

            // Permission definitions grouped into categories. PermissionCode is capped at 50
            // characters and has no unique index, and no constraint links the strings in
            // CompanyMember.Permissions to these rows.
            modelBuilder.Entity<CompanyPermission>(entity =>
            {
                entity.HasKey(e => e.PermissionId)
                    .HasName("companypermission_pk");

                entity.HasIndex(e => e.CategoryId, "IX_CompanyPermission_CategoryId");

                entity.Property(e => e.PermissionId).ValueGeneratedNever();

                entity.Property(e => e.PermissionCode)
                         .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.PermissionName)
                                .IsRequired(true)

                    .HasMaxLength(50);

                entity.HasOne(d => d.Category)
                    .WithMany(p => p.CompanyPermission)
                    .HasForeignKey(d => d.CategoryId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("companypermission_companypermissioncategory_fk");
            });

            // Categories of permissions. A category cannot be deleted while untracked permissions
            // still reference it, because the relationship above uses ClientSetNull.
            modelBuilder.Entity<CompanyPermissionCategory>(entity =>
            {
                entity.HasKey(e => e.PermissionCategoryId)
                    .HasName("companypermissioncategory_pk");

                entity.Property(e => e.PermissionCategoryId).ValueGeneratedNever();

                entity.Property(e => e.CategoryCode)
                    .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.CategoryName)
                                 .IsRequired(true)
   
                    .HasMaxLength(50);
            });

            // Job roles of a company, set up like departments: a disable flag, an editor name and
            // key, and a link to the company with no database-side delete action.
            modelBuilder.Entity<CompanyRole>(entity =>
            {
                entity.HasKey(e => e.CompanyRoleId)
                    .HasName("_companyrole__pk");

                entity.HasIndex(e => e.CompanyId, "IX_CompanyRole_CompanyId");

                entity.Property(e => e.CompanyRoleId).ValueGeneratedNever();

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.IsDisable).HasComment("是否停用");

                entity.Property(e => e.Modifier)
                       .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.ModifyId)
                                .IsRequired(true);

                entity.Property(e => e.RoleName)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("角色名稱");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Company)
                    .WithMany(p => p.CompanyRole)
                    .HasForeignKey(d => d.CompanyId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("companyrole_company_fk");
            });

            // Documents share the announcement layout, including publisher and department names
            // copied as snapshots. They add a Type code, have no start or end dates, and the
            // values of Type and State are not described in this model.
            modelBuilder.Entity<Document>(entity =>
            {
                entity.HasKey(e => e.DocumentId)
                    .HasName("_document__pk");

                entity.HasIndex(e => e.PublisherId, "document_publisherid_idx");

                entity.Property(e => e.DocumentId)
                    .ValueGeneratedNever()
                    .HasComment("文件櫃識別項");

                entity.Property(e => e.Content)
             .IsRequired(true)
             .HasComment("內容");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.DepartmentName)
                     .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("發文單位(快照)");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.Modifier)
                     .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                    .IsRequired(true)
                    .HasComment("修改人員識別項");

                entity.Property(e => e.No)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("流水號");

                entity.Property(e => e.PublisherId).HasComment("刊登人員");

                entity.Property(e => e.PublisherName)
                       .IsRequired(true)

                    .HasMaxLength(50)
                      .HasComment("發文者(快照)");

                entity.Property(e => e.State).HasComment("狀態");

                entity.Property(e => e.Title)
                     .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("標題");

                entity.Property(e => e.Type).HasComment("類別");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Publisher)
                    .WithMany(p => p.Document)
                    .HasForeignKey(d => d.PublisherId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("document_companymember_fk");
            });

            // Files of a document, like AnnouncementFile but with an IsDelete flag. Rows flagged
            // as deleted still exist as dependents, so they still block deleting the document.
            modelBuilder.Entity<DocumentFile>(entity =>
            {
                entity.HasKey(e => e.DocumentFileId)
                    .HasName("_documentfile__pk");

                entity.HasIndex(e => e.DocumentId, "documentfile_documentid_idx");

                entity.Property(e => e.DocumentFileId)
                    .ValueGeneratedNever()
                    .HasComment("文件檔案識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.DocumentId)
                    .HasComment("文件櫃識別項");

                entity.Property(e => e.FileName)
                         .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("檔案名稱");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.Modifier)
                     .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                           .IsRequired(true)

                    .HasComment("修改人員識別項");

                entity.HasOne(d => d.Document)
                    .WithMany(p => p.DocumentFile)
                    .HasForeignKey(d => d.DocumentId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("documentfile_document_fk");
            });

            // Submitted forms, each tied to an applicant member and a form type. Every related
            // table below (approvals, attachments, items, snapshots and sub-fields) references
            // FormId with ClientSetNull. A form row can therefore be deleted only after those rows
            // are removed or re-pointed.
            modelBuilder.Entity<Form>(entity =>
            {
                entity.HasKey(e => e.FormId)
                    .HasName("Form_pkey");

                entity.HasIndex(e => e.ApplicantId, "form_applicantid_idx");

                entity.Property(e => e.FormId)
                    .ValueGeneratedNever()
                    .HasComment("表單識別項");

                entity.Property(e => e.ApplicantId)
                    .HasComment("申請人識別項");

                entity.Property(e => e.CreateTime)
                    .HasComment("建立時間");

                entity.Property(e => e.FormTypeId)
                    .HasComment("表單類型識別項");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.Modifier)
                   .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員識別項");

                entity.Property(e => e.ModifyId)
                       .IsRequired(true)

                    .HasComment("修改人員");

                entity.Property(e => e.No)
                       .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("表單編號");

                // Status has no default or check constraint, so the allowed values and transitions
                // are defined outside this model. Each FormApproval row records the status that
                // approval step set on the form.
                entity.Property(e => e.Status)
                    .HasComment("狀態");

                entity.Property(e => e.SubmitTime)
                    .HasComment("提交時間");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Applicant)
                    .WithMany(p => p.Form)
                    .HasForeignKey(d => d.ApplicantId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("form_companymember_fk");

                entity.HasOne(d => d.FormType)
                    .WithMany(p => p.Form)
                    .HasForeignKey(d => d.FormTypeId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("form_formtype_fk");
            });

            // One row per approval step on a form. It is indexed by approver and by form, so both
            // an approver's pending work and a form's history are single index lookups.
            // ApprovalDate and Status record when and how the step ended.
            modelBuilder.Entity<FormApproval>(entity =>
            {
                entity.HasKey(e => e.FormApprovalId)
                    .HasName("formapproval_pk");

                entity.HasIndex(e => e.ApproverId, "formapproval_approverid_idx");

                entity.HasIndex(e => e.FormId, "formapproval_formid_idx");

                entity.Property(e => e.FormApprovalId)
                    .ValueGeneratedNever()
                    .HasComment("表單審核識別項");

                entity.Property(e => e.ApprovalDate)
                    .HasComment("審核日期");

                entity.Property(e => e.ApproverId)
                    .HasComment("核准/審核人識別項");

                entity.Property(e => e.CreateTime)
                    .HasComment("建立時間");

                entity.Property(e => e.FormId)
                    .HasComment("表單識別項");

                entity.Property(e => e.Modifier)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                    .IsRequired(true)
                    .HasComment("修改人員識別項");

                entity.Property(e => e.Status)
                    .HasComment("更改的狀態");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Approver)
                    .WithMany(p => p.FormApproval)
                    .HasForeignKey(d => d.ApproverId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formapproval_companymember_fk");

                entity.HasOne(d => d.Form)
                    .WithMany(p => p.FormApproval)
                    .HasForeignKey(d => d.FormId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formapproval_form_fk");
            });

            // Attachments of a form. Beyond the key and the relationship, only FileName is
            // configured: it is required and capped at 50 characters.
            modelBuilder.Entity<FormAttachment>(entity =>
            {
                entity.HasKey(e => e.FormAttachmentId)
                    .HasName("FormAttachment_pkey");

                entity.HasIndex(e => e.FormId, "formattachment_formid_idx");

                entity.Property(e => e.FormAttachmentId).ValueGeneratedNever();

                entity.Property(e => e.FileName)
                       .IsRequired(true)

                    .HasMaxLength(50);

                entity.HasOne(d => d.Form)
                    .WithMany(p => p.FormAttachment)
                    .HasForeignKey(d => d.FormId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formattachment_form_fk");
            });

            // Field definitions of a form, each with a required key, label and type of up to 50
            // characters. FormSub below has the same three columns, and nothing here stops two
            // rows on one form from sharing a FieldKey.
            modelBuilder.Entity<FormItem>(entity =>
            {
                entity.HasKey(e => e.FormItemId)
                    .HasName("_formitem__pk");

                entity.HasIndex(e => e.FormId, "formitem_formid_idx");

                entity.Property(e => e.FormItemId).ValueGeneratedNever();

                entity.Property(e => e.FieldKey)
                                .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.FieldLabel)
                             .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.FieldType)
                                .IsRequired(true)

                    .HasMaxLength(50);

                entity.HasOne(d => d.Form)
                    .WithMany(p => p.FormItem)
                    .HasForeignKey(d => d.FormId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formitem_form_fk");
            });

            // The applicant's, approver's, department's and role's names copied onto the form as
            // plain text. The form keeps showing them after the live member, department or role
            // records change. Every name column is optional and capped at 50 characters.
            modelBuilder.Entity<FormSnapshot>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("_formsnapshot__pk");

                entity.HasIndex(e => e.FormId, "formsnapshot_formid_idx");

                entity.Property(e => e.Id)
                    .ValueGeneratedNever()
                    .HasComment("表單快照識別項");

                entity.Property(e => e.ApplicantName)
                    .HasMaxLength(50)
                    .HasComment("申請人員");

                entity.Property(e => e.ApplicantNo)
                    .HasMaxLength(50)
                    .HasComment("申請人員編號");

                entity.Property(e => e.ApproverName)
                    .HasMaxLength(50)
                     .HasComment("審核人員");

                entity.Property(e => e.CreateTime)
                    .HasComment("建立時間");

                entity.Property(e => e.DepartmentName)
                    .HasMaxLength(50)
                    .HasComment("部門");

                entity.Property(e => e.FormId)
                           .HasComment("表單識別項");

                entity.Property(e => e.RoleName)
                    .HasMaxLength(50)
                    .HasComment("職稱");

                entity.HasOne(d => d.Form)
                    .WithMany(p => p.FormSnapshot)
                    .HasForeignKey(d => d.FormId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formsnapshot_form_fk");
            });

            modelBuilder.Entity<FormSub>(entity =>
            {
                entity.HasKey(e => e.FormSubId)
                    .HasName("_formsub__pk");

                entity.HasIndex(e => e.FormId, "formsub_formid_idx");

                entity.Property(e => e.FormSubId)
                    .ValueGeneratedNever()
                    .HasComment("子表單識別項");

                entity.Property(e => e.FieldKey)
                        .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.FieldLabel)
            .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("欄位名稱");

                entity.Property(e => e.FieldType)
                                .IsRequired(true)

                    .HasMaxLength(50);

                entity.Property(e => e.FormId)
                    .HasComment("表單識別項");

                entity.HasOne(d => d.Form)
                    .WithMany(p => p.FormSub)
                    .HasForeignKey(d => d.FormId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("formsub_form_fk");
            });

            // The catalogue of form types. DisplayName is required and Description is unbounded
            // text. Forms reference a type through ClientSetNull, so a type that forms still use
            // cannot be deleted until those forms are handled.
            modelBuilder.Entity<FormType>(entity =>
            {
                entity.HasKey(e => e.FormTypeId)
                    .HasName("formtype_pkey");

                entity.Property(e => e.FormTypeId)
                    .ValueGeneratedNever()
                    .HasComment("表單類型識別項");

                entity.Property(e => e.Description)
                    .HasComment("描述");

                entity.Property(e => e.DisplayName)
            .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("顯示名稱");
            });

            // Friend invitations sent by UserId to FriendId, addressed by email. Neither user
            // column has a relationship, and no unique index covers the pair, so a second
            // invitation between the same users creates another row.
            modelBuilder.Entity<FriendInfo>(entity =>
            {
                entity.HasKey(e => e.FriendInfoId)
                    .HasName("_chatroomfriendinfo__pk");

                entity.ToTable(tb => tb.HasComment("好友資訊"));

                entity.Property(e => e.FriendInfoId)
                    .ValueGeneratedNever()
                    .HasComment("好友資訊識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.FriendEmail)
                    .HasColumnType("character varying")
                    .IsRequired(true)
                    .HasComment("好友Email");

                entity.Property(e => e.FriendId)
                    .HasComment("好友Id(被邀請的對象)");

                // The comment numbers these states 1 inviting, 2 accepted, 3 failed, which differs
                // from the four-step scale on ChatRoomMemberTemp. The default of 1 applies when
                // the property is left at its type's default.
                entity.Property(e => e.InviteState)
                    .HasDefaultValue(1)
                    .HasComment("1:邀請中 2:邀請成功 3:邀請失敗");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.Property(e => e.UserId)
                    .HasComment("使用者識別項(發送邀請者)");
            });

            // Journal entry headers. Only the key and an unbounded text Modifier are configured
            // here, so the other columns follow EF's naming and type conventions.
            modelBuilder.Entity<JournalEntry>(entity =>
            {
                entity.HasKey(e => e.JournalId)
                    .HasName("_journalentry__pk");

                entity.Property(e => e.JournalId).ValueGeneratedNever();

                entity.Property(e => e.Modifier)
                    .HasColumnType("character varying");
            });

            // Debit and credit lines of a journal entry. JournalId and AccountId are plain columns
            // with no relationship configured here, and no constraint checks that an entry's
            // debits equal its credits, so the writer must keep each entry balanced.
            modelBuilder.Entity<JournalEntryLine>(entity =>
            {
                entity.HasKey(e => e.LineId)
                    .HasName("_journalentryline__pk");

                entity.Property(e => e.LineId)
                    .ValueGeneratedNever()
                    .HasComment("分錄明細識別項");

                entity.Property(e => e.AccountId)
                    .HasComment("會計科目識別項");

                // HasPrecision(18, 2) maps to numeric(18,2): up to 16 digits before the decimal
                // point and two after. PostgreSQL rounds extra decimals, so 10.005 is stored as
                // 10.01. A value of 10^16 or more fails with a numeric overflow error. Debit below
                // uses the same precision.
                entity.Property(e => e.Credit)
                    .HasPrecision(18, 2)
                    .HasComment("貸方金額");

                entity.Property(e => e.Debit)
                    .HasPrecision(18, 2)
                    .HasComment("借方金額");

                entity.Property(e => e.JournalId)
                    .HasComment("分錄主檔識別項");

                entity.Property(e => e.Note)
                    .HasComment("補充說明");
            });

            // Notifications for a user. RefId points to the event that caused the notification and
            // Url to its target, but neither is tied to another table, so one notification shape
            // serves every Type.
            modelBuilder.Entity<Notification>(entity =>
            {
                entity.HasKey(e => e.NotificationId)
                    .HasName("_notification__pk");

                entity.HasIndex(e => e.UserId, "IX_Notification_AccountId");

                entity.Property(e => e.NotificationId)
                    .ValueGeneratedNever()
                    .HasComment("通知識別項");

                entity.Property(e => e.Content)
                                .IsRequired(true)

                    .HasComment("內容");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                // IsRead and ReadTime are separate columns with no constraint between them, so
                // marking a notification read should set both to keep them consistent.
                entity.Property(e => e.IsRead)
                    .HasComment("是否已讀");

                entity.Property(e => e.ReadTime)
                    .HasComment("已讀時間");

                entity.Property(e => e.RefId)
                    .HasComment("事件識別項");

                entity.Property(e => e.Type).HasComment("通知種類");

                entity.Property(e => e.Url).HasComment("網址");

                entity.Property(e => e.UserId)
                                 .IsRequired(true)

                    ;
            });

            // Subscription plans with a required name and description. Users hold plans through
            // UserPlan rows, which reference a plan through ClientSetNull.
            modelBuilder.Entity<Plan>(entity =>
            {
                entity.HasKey(e => e.PlanId)
                    .HasName("plan_pk");

                entity.Property(e => e.PlanId).ValueGeneratedNever();

                entity.Property(e => e.Description)
                               .IsRequired(true)

                    ;

                entity.Property(e => e.PlanName)
                          .IsRequired(true)

                    .HasMaxLength(50);
            });

            // Members of a user's plan, identified by Email. Because the relationship uses
            // ClientSetNull, these rows must be handled before their UserPlan can be deleted.
            modelBuilder.Entity<PlanMember>(entity =>
            {
                entity.HasKey(e => e.PlanMemberId)
                    .HasName("planmember_pk");

                entity.Property(e => e.PlanMemberId)
                    .ValueGeneratedNever()
                    .HasComment("方案成員識別項");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                // 320 characters is the common upper bound for an email address. A longer value is
                // rejected by PostgreSQL at SaveChanges.
                entity.Property(e => e.Email)
                                .IsRequired(true)

                    .HasMaxLength(320)
                    .HasComment("Email");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.Message)
                    .HasComment("訊息");

                // Per the comment, StatusId is 1 administrator, 2 invitation pending, 3 active. No
                // database default is set, so a value left unset is stored as its type's default.
                entity.Property(e => e.StatusId)
                    .HasComment("狀態(1:管理者2:邀請中3:使用中)");

                entity.Property(e => e.UserPlanId)
                    .HasComment("使用者方案識別項");

                entity.HasOne(d => d.UserPlan)
                                .WithMany(p => p.PlanMember)
                    .HasForeignKey(d => d.UserPlanId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("planmember_userplan_fk");
            });

            // Attendance records of a company member. The clock-in and clock-out columns keep the
            // recorded times, and the adjusted columns hold corrected ones, so both the raw and
            // the corrected values stay available.
            modelBuilder.Entity<TimeCard>(entity =>
            {
                entity.HasKey(e => e.TimeCardId)
                    .HasName("timecard_pk");

                entity.HasIndex(e => e.MemberId, "timecard_memberid_idx");

                entity.Property(e => e.TimeCardId)
                    .ValueGeneratedNever()
                    .HasComment("考勤卡識別項");

                entity.Property(e => e.AdjustedClockInTime)
                    .HasComment("上班修正時間");

                entity.Property(e => e.AdjustedClockOutTime)
                         .HasComment("下班修正時間");

                entity.Property(e => e.ClockInTime)
                    .HasComment("上班時間");

                entity.Property(e => e.ClockOutTime)
                    .HasComment("下班時間");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                // MemberId is the foreign key to a company member through the relationship below,
                // so attendance belongs to a membership in one company rather than to a user
                // across companies.
                entity.Property(e => e.MemberId)
                    .HasComment("帳號識別項");

                entity.Property(e => e.Modifier)
                             .IsRequired(true)

                    .HasMaxLength(50)
                    .HasComment("修改人員");

                entity.Property(e => e.ModifyId)
                        .IsRequired(true)

                    .HasComment("修改人員識別項");

                entity.Property(e => e.Status)
                    .HasComment("狀態");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.HasOne(d => d.Member)
                    .WithMany(p => p.TimeCard)
                    .HasForeignKey(d => d.MemberId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("timecard_companymember_fk");
            });

            // Profile data for a user, with separate indexes on email, name and user id for
            // lookups. None of them is unique, so two profiles can share an email or a UserId
            // unless callers check first. IsDelete and IsDisable are independent flags.
            modelBuilder.Entity<UserInfo>(entity =>
            {
                entity.HasKey(e => e.UserInfoId)
                    .HasName("userinfo_pk");

                entity.HasIndex(e => e.Email, "userinfo_email_idx");

                entity.HasIndex(e => e.Name, "userinfo_name_idx");

                entity.HasIndex(e => e.UserId, "userinfo_userid_idx");

                entity.Property(e => e.UserInfoId)
                    .ValueGeneratedNever()
                    .HasComment("使用者資料識別項");

                entity.Property(e => e.Address)
                    .HasComment("地址");

                entity.Property(e => e.Birthday)
                    .HasComment("生日");

                entity.Property(e => e.CreateTime).HasComment("建立時間");

                entity.Property(e => e.Email)
                    .IsRequired(true)
                    .HasMaxLength(320)
                    .HasComment("信箱");

                // ImageExtension stores only an extension of up to 10 characters. No image data
                // column is configured in this entity.
                entity.Property(e => e.ImageExtension)
                    .HasMaxLength(10)
                    .HasComment("圖片副檔名");

                entity.Property(e => e.IsDelete)
                    .HasComment("是否刪除");

                entity.Property(e => e.IsDisable)
                    .HasComment("是否停用");

                entity.Property(e => e.Name)
                    .IsRequired(true)
                    .HasMaxLength(50)
                    .HasComment("名稱");

                entity.Property(e => e.PhoneNumber)
                    .HasMaxLength(50)
                    .HasComment("電話");

                // Per the comment, Sex is 1 for male and 2 for female. Without a default or
                // constraint, a value left unset is stored as its type's default.
                entity.Property(e => e.Sex)
                    .HasComment("性別(1.男 2.女)");

                entity.Property(e => e.UpdateTime).HasComment("更新時間");

                entity.Property(e => e.UserId)
                       .IsRequired(true)
                    .HasComment("使用者識別項");
            });

            // A user's subscription to a plan between a start and an end time. No constraint ties
            // UserId to a user or prevents overlapping periods for the same user, so finding an
            // active plan means comparing the dates in the query.
            modelBuilder.Entity<UserPlan>(entity =>
            {
                entity.HasKey(e => e.UserPlanId)
                    .HasName("_userplan__pk");

                entity.Property(e => e.UserPlanId)
                    .ValueGeneratedNever()
                    .HasComment("使用者方案識別項");

                entity.Property(e => e.EndDate)
                    .HasComment("到期時間");

                entity.Property(e => e.PlanId)
                    .HasComment("方案識別項");

                entity.Property(e => e.StartDate)
                    .HasComment("開始時間");

                entity.Property(e => e.UserId)
                       .IsRequired(true)

                    .HasComment("使用者識別項");

                // Deleting a plan that a UserPlan still references fails unless EF is tracking
                // those rows and can null their PlanId, because ClientSetNull adds no
                // database-side action.
                entity.HasOne(d => d.Plan)
                    .WithMany(p => p.UserPlan)
                    .HasForeignKey(d => d.PlanId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("userplan_plan_fk");
            });
        }
    }
}

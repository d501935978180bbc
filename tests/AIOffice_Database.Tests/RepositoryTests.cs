/*
 * Checks that each platform repository saves an entity graph and reads it back with its related
 * rows, using the shared AddDBDI databases. Every test builds the graph in memory and saves it
 * through one context with CreateAsync. It then reads through fresh contexts, so related rows come
 * from the database rather than from entities tracked at save time. AssertReads runs the same
 * checks on Read, Reads and GetAllAsync. Other tests cover CountAsync, DI registration, saving an
 * edited permission list, and batch failure.
 */
using System.Linq.Expressions;
using AIOffice_Database.AIOffice_Platform;
using AIOffice_Database.AIOffice_Platform.Repository;
using Microsoft.Extensions.DependencyInjection;
using URSA_EntityFramework.Interfaces;
using URSA_EntityFramework.Repository;
using Xunit;
using static AIOffice_Database.Tests.DatabaseFixture;

namespace AIOffice_Database.Tests;

[Collection("database")]
public class RepositoryTests(DatabaseFixture db)
{
    /// <summary>Read, Reads and GetAllAsync, each on a new context, all come back with what <paramref name="loaded"/> checks.</summary>
    private async Task AssertReads<TEntity>(Func<DataBase_AIOffice_PlatformContext, DBSRepository<Guid, TEntity, DataBase_AIOffice_PlatformContext>> repository,
        Expression<Func<TEntity, bool>> predicate, Action<TEntity> loaded) where TEntity : class
    {
        // Each of the three reads gets its own new context, so entities tracked by one read cannot
        // fill in another read's navigations.
        loaded((await repository(db.Platform()).Read(predicate))!);
        // Reads returns a query, and Assert.Single runs it and demands exactly one match.
        loaded(Assert.Single(await repository(db.Platform()).Reads(predicate)));
        // GetAllAsync loads the whole table into memory and the predicate is applied afterwards
        // over objects, so rows left by other tests are filtered out here.
        loaded(Assert.Single((await repository(db.Platform()).GetAllAsync()).AsQueryable().Where(predicate)));
    }

    /// <summary>
    /// FormTypeId is an integer the test sets itself; a random value keeps forms from different
    /// tests from colliding on one key.
    /// </summary>
    private static FormType NewFormType() => new() { FormTypeId = Random.Shared.Next(), DisplayName = "Leave", Description = "leave" };

    /// <summary>
    /// An unsaved form with a new FormType; saving it inserts the applicant's member and company
    /// graph and the type along with it.
    /// </summary>
    private static Form NewForm(CompanyMember applicant) => new()
    {
        FormId = Guid.NewGuid(), Applicant = applicant, FormType = NewFormType(), No = "F1",
        Modifier = "tester", ModifyId = "tester", CreateTime = Now, UpdateTime = Now,
    };

    [Fact]
    public async Task AddDBDI_ResolvesContextsAndGenericRepository()
    {
        using var scope = db.Services.CreateScope();
        Assert.NotNull(scope.ServiceProvider.GetRequiredService<AIOffice_Auth.DataBase_AIOffice_AuthContext>());
        // Resolving through the interface checks that AddDBDI maps the open generic IDBRepository
        // for an entity such as Company.
        var repository = scope.ServiceProvider.GetRequiredService<IDBRepository<Guid, Company, DataBase_AIOffice_PlatformContext>>();
        // Only the company is passed to CreateAsync, but its CompanyMember collection holds the
        // member, so that row is saved too.
        var company = NewMember("u-di").Company;

        await repository.CreateAsync(company);

        // A second scope reads with its own context, so the name must come from the database.
        using var other = db.Services.CreateScope();
        var read = await other.ServiceProvider.GetRequiredService<IDBRepository<Guid, Company, DataBase_AIOffice_PlatformContext>>().GetByIdAsync(company.CompanyId);
        Assert.Equal("AIOffice", read!.CompanyName);
    }

    [Fact]
    public async Task AnnouncementRepository_ReadsWithFilesAndPublisher()
    {
        var publisher = NewMember("u-announcement");
        var announcement = new Announcement
        {
            AnnouncementId = Guid.NewGuid(), Publisher = publisher, DepartmentName = "HR", PublisherName = "member", No = "A1",
            Title = "Notice", Content = "text", Modifier = "tester", ModifyId = "tester", StartDate = Now, CreateTime = Now, UpdateTime = Now,
        };
        // The file is added only to the announcement's collection; saving the announcement inserts
        // the file and sets its foreign key.
        announcement.AnnouncementFile.Add(new AnnouncementFile { AnnouncementFileId = Guid.NewGuid(), FileName = "a.pdf", Modifier = "tester", ModifyId = "tester", CreateTime = Now });
        await new AnnouncementRepository(db.Platform()).CreateAsync(announcement);

        // The lambda builds a repository on whichever new context AssertReads passes to it.
        await AssertReads(c => new AnnouncementRepository(c), t => t.AnnouncementId == announcement.AnnouncementId, read =>
        {
            Assert.Single(read.AnnouncementFile);
            Assert.Equal(publisher.CompanyMemberId, read.Publisher.CompanyMemberId);
        });
        // The publisher's member id is new to this test, so exactly one announcement counts.
        Assert.Equal(1, await new AnnouncementRepository(db.Platform()).CountAsync(t => t.PublisherId == publisher.CompanyMemberId));
    }

    [Fact]
    public async Task CalendarRepository_ReadsWithUsersAndNotifications()
    {
        // The calendar and its guest point at users by plain string ids, so no member or company
        // rows are needed.
        var calendar = new Calendar
        {
            CalendarId = Guid.NewGuid(), UserId = "u-calendar", Title = "Meeting", Color = "#FFFFFF",
            StartDate = new DateOnly(2026, 12, 10), EndDate = new DateOnly(2026, 12, 10), CreateTime = Now, UpdateTime = Now,
        };
        calendar.CalendarUser.Add(new CalendarUser { CalendarUserId = Guid.NewGuid(), UserId = "u-guest" });
        calendar.CalendarNotification.Add(new CalendarNotification { CalendarNotificationId = Guid.NewGuid(), NotificationTime = Now });
        await new CalendarRepository(db.Platform()).CreateAsync(calendar);

        await AssertReads(c => new CalendarRepository(c), t => t.CalendarId == calendar.CalendarId, read =>
        {
            // The guest's UserId shows that the row read back is the one added here.
            Assert.Equal("u-guest", Assert.Single(read.CalendarUser).UserId);
            Assert.Single(read.CalendarNotification);
        });
    }

    [Fact]
    public async Task ChatRoomRepository_ReadsWithMembersAndPhotos()
    {
        var room = new ChatRoom { ChatRoomId = Guid.NewGuid(), ChatRoomName = "Team", CreateTime = Now, UpdateTime = Now };
        room.ChatRoomMember.Add(new ChatRoomMember { ChatRoomMemberId = Guid.NewGuid(), MemberId = Guid.NewGuid(), CreateTime = Now, UpdateTime = Now, ReadProgress = Now });
        room.ChatRoomPhoto.Add(new ChatRoomPhoto { ChatRoomPhotoId = Guid.NewGuid(), FileName = "p.png", Modifier = "tester", CreateTime = Now, UpdateTime = Now });
        await new ChatRoomRepository(db.Platform()).CreateAsync(room);

        await AssertReads(c => new ChatRoomRepository(c), t => t.ChatRoomId == room.ChatRoomId, read =>
        {
            Assert.Single(read.ChatRoomMember);
            Assert.Single(read.ChatRoomPhoto);
        });
    }

    [Fact]
    public async Task ChatRoomMessageRepository_ReadsWithDeletes()
    {
        // ChatRoomId is a new Guid with no saved room behind it, and the test still expects the
        // save and the reads to succeed.
        var message = new ChatRoomMessage
        {
            ChatRoomMessageId = Guid.NewGuid(), ChatRoomId = Guid.NewGuid(), Sender = "member", Content = "hello", CreateTime = Now, UpdateTime = Now,
        };
        message.ChatRoomMessageDelete.Add(new ChatRoomMessageDelete { ChatRoomMessageDeleteId = Guid.NewGuid(), UserId = Guid.NewGuid(), CreateTime = Now });
        await new ChatRoomMessageRepository(db.Platform()).CreateAsync(message);

        await AssertReads(c => new ChatRoomMessageRepository(c), t => t.ChatRoomMessageId == message.ChatRoomMessageId,
            read => Assert.Single(read.ChatRoomMessageDelete));
    }

    [Fact]
    public async Task CompanyRepository_ReadsWithMembersAndInvitations()
    {
        var company = NewMember("u-company").Company;
        // The invitation gets its CompanyId from the company it was added to when the graph is
        // saved.
        company.CompanyInvitation.Add(new CompanyInvitation { CompanyInvitationId = Guid.NewGuid() });
        await new CompanyRepository(db.Platform()).CreateAsync(company);

        await AssertReads(c => new CompanyRepository(c), t => t.CompanyId == company.CompanyId, read =>
        {
            // The only member is the one NewMember created, so its UserId confirms that the right
            // row came back.
            Assert.Equal("u-company", Assert.Single(read.CompanyMember).UserId);
            Assert.Single(read.CompanyInvitation);
        });
    }

    [Fact]
    public async Task CompanyInvitationRepository_ReadsWithCompany()
    {
        var company = NewMember("u-invitation").Company;
        // The graph is saved from the invitation side: the navigation brings the company along
        // and, through the company's collection, the member as well.
        var invitation = new CompanyInvitation { CompanyInvitationId = Guid.NewGuid(), Company = company };
        await new CompanyInvitationRepository(db.Platform()).CreateAsync(invitation);

        await AssertReads(c => new CompanyInvitationRepository(c), t => t.CompanyInvitationId == invitation.CompanyInvitationId,
            read => Assert.Equal(company.CompanyId, read.Company.CompanyId));
    }

    [Fact]
    public async Task CompanyMemberRepository_ReadsWithDepartmentAndRole()
    {
        var member = NewMember("u-member");
        // Department and role both point at the member's own company, so a single company row ends
        // up referenced by three entities.
        member.Department = new CompanyDepartment
        {
            CompanyDepartmentId = Guid.NewGuid(), Company = member.Company, DepartmentName = "HR", Modifier = "tester", ModifyId = "tester", CreateTime = Now, UpdateTime = Now,
        };
        member.Role = new CompanyRole
        {
            CompanyRoleId = Guid.NewGuid(), Company = member.Company, RoleName = "Clerk", Modifier = "tester", ModifyId = "tester", CreateTime = Now, UpdateTime = Now,
        };
        await new CompanyMemberRepository(db.Platform()).CreateAsync(member);

        await AssertReads(c => new CompanyMemberRepository(c), t => t.CompanyMemberId == member.CompanyMemberId, read =>
        {
            // Department and Role are nullable navigations, and every read path is expected to
            // load both of them.
            Assert.Equal("HR", read.Department!.DepartmentName);
            Assert.Equal("Clerk", read.Role!.RoleName);
        });
    }

    [Fact]
    public async Task CompanyMember_PermissionAddedToTheLoadedList_IsSaved()
    {
        var member = NewMember("u-permissions", "Form.Read");
        await new CompanyMemberRepository(db.Platform()).CreateAsync(member);

        // One context both reads and saves, and no Update call is made, so change tracking has to
        // notice the item appended to the loaded Permissions list.
        var platform = db.Platform();
        (await new CompanyMemberRepository(platform).Read(t => t.CompanyMemberId == member.CompanyMemberId)).Permissions.Add("Form.Write");
        await platform.SaveChangesAsync();

        var read = await new CompanyMemberRepository(db.Platform()).Read(t => t.CompanyMemberId == member.CompanyMemberId);
        // Order matters here: the existing permission comes first, then the appended one.
        Assert.Equal(["Form.Read", "Form.Write"], read.Permissions);
    }

    [Fact]
    public async Task DocumentRepository_ReadsWithFilesAndPublisher()
    {
        var publisher = NewMember("u-document");
        var document = new Document
        {
            DocumentId = Guid.NewGuid(), Publisher = publisher, DepartmentName = "HR", PublisherName = "member", No = "D1",
            Title = "Rules", Content = "text", Modifier = "tester", ModifyId = "tester", CreateTime = Now, UpdateTime = Now,
        };
        // As with announcements, the file reaches the database only through the document's
        // collection.
        document.DocumentFile.Add(new DocumentFile { DocumentFileId = Guid.NewGuid(), FileName = "d.pdf", Modifier = "tester", ModifyId = "tester", CreateTime = Now });
        await new DocumentRepository(db.Platform()).CreateAsync(document);

        await AssertReads(c => new DocumentRepository(c), t => t.DocumentId == document.DocumentId, read =>
        {
            Assert.Single(read.DocumentFile);
            Assert.Equal(publisher.CompanyMemberId, read.Publisher.CompanyMemberId);
        });
        // Counting by this test's new publisher id gives exactly one document.
        Assert.Equal(1, await new DocumentRepository(db.Platform()).CountAsync(t => t.PublisherId == publisher.CompanyMemberId));
    }

    [Fact]
    public async Task FormRepository_ReadsWithTypeAttachmentsItemsSubsSnapshotsAndApplicant()
    {
        var applicant = NewMember("u-form");
        // NewForm sets Applicant and FormType. The four child collections below are filled only
        // through the form, and each child's FormId is set when the form is saved.
        var form = NewForm(applicant);
        form.FormAttachment.Add(new FormAttachment { FormAttachmentId = Guid.NewGuid(), FileName = "f.pdf", FileUrl = "/f.pdf", UploadTime = Now });
        form.FormItem.Add(new FormItem { FormItemId = Guid.NewGuid(), FieldKey = "days", FieldLabel = "Days", FieldType = "number" });
        form.FormSub.Add(new FormSub { FormSubId = Guid.NewGuid(), FieldKey = "from", FieldLabel = "From", FieldType = "date" });
        form.FormSnapshot.Add(new FormSnapshot { Id = Guid.NewGuid(), ApplicantName = "member", CreateTime = Now });
        await new FormRepository(db.Platform()).CreateAsync(form);

        await AssertReads(c => new FormRepository(c), t => t.FormId == form.FormId, read =>
        {
            Assert.Equal("Leave", read.FormType.DisplayName);
            Assert.Single(read.FormAttachment);
            Assert.Equal("days", Assert.Single(read.FormItem).FieldKey);
            Assert.Equal("from", Assert.Single(read.FormSub).FieldKey);
            Assert.Single(read.FormSnapshot);
            Assert.Equal(applicant.CompanyMemberId, read.Applicant.CompanyMemberId);
        });
        // The applicant's member id is new, so exactly one form counts for it.
        Assert.Equal(1, await new FormRepository(db.Platform()).CountAsync(t => t.ApplicantId == applicant.CompanyMemberId));
    }

    [Fact]
    public async Task FormApprovalRepository_ReadsWithFormTypeAndApplicant()
    {
        var member = NewMember("u-approval");
        // One member is both the form's applicant and its approver, so one member row serves both
        // links.
        var approval = new FormApproval
        {
            FormApprovalId = Guid.NewGuid(), Form = NewForm(member), Approver = member, Modifier = "tester", ModifyId = "tester", CreateTime = Now, UpdateTime = Now,
        };
        await new FormApprovalRepository(db.Platform()).CreateAsync(approval);

        await AssertReads(c => new FormApprovalRepository(c), t => t.FormApprovalId == approval.FormApprovalId, read =>
        {
            // Reads must reach two levels deep: from the approval to the form, and from the form
            // to its type and applicant.
            Assert.Equal("Leave", read.Form.FormType.DisplayName);
            Assert.Equal("u-approval", read.Form.Applicant.UserId);
        });
    }

    [Fact]
    public async Task PlanMemberRepository_ReadsWithUserPlanAndPlan()
    {
        // A three-level graph, from PlanMember to UserPlan to Plan, saved from the PlanMember.
        // Like FormTypeId, the Plan key is a random integer.
        var planMember = new PlanMember
        {
            PlanMemberId = Guid.NewGuid(), Email = "member@example.com", StatusId = 2, CreateTime = Now,
            UserPlan = new UserPlan
            {
                UserPlanId = Guid.NewGuid(), UserId = "u-plan", StartDate = Now,
                Plan = new Plan { PlanId = Random.Shared.Next(), PlanName = "Team", Description = "team plan", Price = "100", UserLimit = 10 },
            },
        };
        await new PlanMemberRepository(db.Platform()).CreateAsync(planMember);

        // The assertion walks UserPlan.Plan, so every read path must load the nested level too.
        await AssertReads(c => new PlanMemberRepository(c), t => t.PlanMemberId == planMember.PlanMemberId,
            read => Assert.Equal("Team", read.UserPlan.Plan.PlanName));
    }

    [Fact]
    public async Task Repository_BatchReturnsFalseWhenSavingFails_AndReadReturnsNullWhereNothingMatches()
    {
        var company = NewMember("u-batch").Company;
        // A batch with one new company saves, and the batch method reports success as true.
        Assert.True(await new CompanyRepository(db.Platform()).CreateBatchAsync([company]));

        var duplicate = NewMember("u-batch").Company;
        // Reusing the saved CompanyId makes the insert collide with the existing key. The batch
        // method is expected to report this as false rather than let the error escape.
        duplicate.CompanyId = company.CompanyId;
        Assert.False(await new CompanyRepository(db.Platform()).CreateBatchAsync([duplicate]));

        // A fresh random Guid matches no row, so Read is expected to give null.
        Assert.Null(await new CompanyRepository(db.Platform()).Read(t => t.CompanyId == Guid.NewGuid()));
    }
}

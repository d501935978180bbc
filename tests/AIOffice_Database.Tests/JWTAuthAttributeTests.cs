/*
 * Runs JWTAuthAttribute's OnAuthorizationAsync on filter contexts built by hand, with the AddDBDI
 * databases behind the request services. Each test saves a member holding chosen permissions, plus
 * a Token row for that member. It then sets an Authorization header and a CompanyId query value
 * and reads the status code left in Result. A null Result means the request goes on.
 */
using AIOffice_Database.AIOffice_Auth;
using AIOffice_Database.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Xunit;
using static AIOffice_Database.Tests.DatabaseFixture;

namespace AIOffice_Database.Tests;

[Collection("database")]
public class JWTAuthAttributeTests(DatabaseFixture db)
{
    /// <summary>
    /// Joins the base64url header JSON and payload JSON with dots. The payload carries UserId and
    /// exp in Unix seconds, so an expires value in the past gives an expired token.
    /// </summary>
    private static string Jwt(string userId, DateTimeOffset expires) =>
        Base64UrlEncoder.Encode("""{"alg":"HS256","typ":"JWT"}""") + "." +
        Base64UrlEncoder.Encode($$"""{"UserId":"{{userId}}","exp":{{expires.ToUnixTimeSeconds()}}}""") + ".signature";

    /// <summary>A request's filter context, with the request services from AddDBDI.</summary>
    private AuthorizationFilterContext Request(string? authorization, string? companyId, params object[] endpointMetadata)
    {
        var http = new DefaultHttpContext { RequestServices = db.Services.CreateScope().ServiceProvider };
        if (authorization != null) http.Request.Headers.Authorization = authorization;
        // A null companyId leaves the query string empty, rather than sending CompanyId with no
        // value.
        if (companyId != null) http.Request.QueryString = QueryString.Create("CompanyId", companyId);
        return new AuthorizationFilterContext(
            new ActionContext(http, new RouteData(), new ActionDescriptor { EndpointMetadata = endpointMetadata.ToList() }), []);
    }

    /// <summary>Runs the filter as MVC does; the status code it sets, or null where it lets the request through.</summary>
    private async Task<int?> Authorize(string? permission, string? authorization, string? companyId, params object[] endpointMetadata)
    {
        var context = Request(authorization, companyId, endpointMetadata);

        await (permission == null ? new JWTAuthAttribute() : new JWTAuthAttribute(permission)).OnAuthorizationAsync(context);

        return context.Result == null ? null : ((IStatusCodeActionResult)context.Result).StatusCode;
    }

    /// <summary>A member of a saved company holding <paramref name="permissions"/>, and a token of theirs stored in the Token table.</summary>
    private async Task<(Guid CompanyId, string Token)> SignedInMember(DateTimeOffset expires, params string[] permissions)
    {
        var member = NewMember("u-" + Guid.NewGuid(), permissions);
        var platform = db.Platform();
        platform.CompanyMember.Add(member);
        await platform.SaveChangesAsync();

        var token = Jwt(member.UserId, expires);
        var auth = db.Auth();
        // The stored row matters: a well-formed, unexpired token with no row is expected to give
        // 401.
        auth.Token.Add(new Token { TokenId = Guid.NewGuid(), UserId = member.UserId, JwtToken = token });
        await auth.SaveChangesAsync();
        return (member.CompanyId, token);
    }

    [Fact]
    public async Task StoredUnexpiredTokenOfMemberHoldingThePermission_Passes()
    {
        var (companyId, token) = await SignedInMember(DateTimeOffset.UtcNow.AddHours(1), "Form.Read");

        Assert.Null(await Authorize("Form.Read", "Bearer " + token, companyId.ToString()));
    }

    [Theory]
    [InlineData("no token", 401)]
    [InlineData("not a JWT", 400)]
    [InlineData("token not stored", 401)]
    [InlineData("expired", 401)]
    [InlineData("no CompanyId", 400)]
    [InlineData("CompanyId not a Guid", 400)]
    [InlineData("unknown company", 404)]
    [InlineData("not a member", 403)]
    [InlineData("lacking the permission", 403)]
    [InlineData("Admin", null)]
    [InlineData("Member", null)]
    [InlineData("no permission asked", null)]
    public async Task Request_IsAnsweredByItsFirstFailingCheck(string request, int? expected)
    {
        // Valid tokens expire an hour ahead; in the expired case, exp lies 60 seconds in the past.
        var expires = DateTimeOffset.UtcNow.AddSeconds(request == "expired" ? -60 : 3600);
        var (companyId, token) = await SignedInMember(expires, request == "Admin" ? "Admin" : "Form.Read");
        // A second company whose member holds Form.Write. Its id supplies the not-a-member case,
        // where it is paired with the first member's token.
        var (otherCompanyId, _) = await SignedInMember(expires, "Form.Write");
        // Asking for Form.Write from a Form.Read holder gives 403. Asking for Member, or for no
        // permission, is expected to pass for this member.
        var permission = request switch { "lacking the permission" => "Form.Write", "Member" => "Member", "no permission asked" => null, _ => "Form.Read" };
        // A malformed token is expected to give 400, unlike a well-formed token that has no stored
        // row, which gives 401.
        var authorization = request switch
        {
            "no token" => null,
            "not a JWT" => "Bearer not-a-jwt",
            "token not stored" => "Bearer " + Jwt("u-unknown", expires),
            _ => "Bearer " + token,
        };
        // A missing or non-Guid CompanyId gives 400, a Guid of no company gives 404, and another
        // company's id gives 403.
        var company = request switch
        {
            "no CompanyId" => null,
            "CompanyId not a Guid" => "abc",
            "unknown company" => Guid.NewGuid().ToString(),
            "not a member" => otherCompanyId.ToString(),
            _ => companyId.ToString(),
        };

        // Each case departs from the passing request in a single input, so the expected code
        // points at the check that rejects it.
        Assert.Equal(expected, await Authorize(permission, authorization, company));
    }

    [Fact]
    public async Task AllowAnonymousEndpoint_PassesWithoutToken()
    {
        // AllowAnonymous in the endpoint metadata is expected to let the request through with
        // neither a token nor a CompanyId.
        Assert.Null(await Authorize("Form.Read", null, null, new AllowAnonymousAttribute()));
    }

    [Fact]
    public async Task OneAttributeServingTwoRequestsAtOnce_AnswersEachForItself()
    {
        var (companyId, token) = await SignedInMember(DateTimeOffset.UtcNow.AddHours(1), "Form.Read");
        var attribute = new JWTAuthAttribute("Form.Write");
        // MVC's own filter provider decides whether each request runs the shared attribute
        // instance itself or a filter made from it.
        var filterProvider = new ServiceCollection().AddControllers().Services.BuildServiceProvider().GetRequiredService<IFilterProvider>();
        IAsyncAuthorizationFilter FilterFor(AuthorizationFilterContext request)
        {
            var item = new FilterItem(new FilterDescriptor(attribute, FilterScope.Action));
            filterProvider.OnProvidersExecuting(new FilterProviderContext(request, [item]));
            return (IAsyncAuthorizationFilter)item.Filter!;
        }

        for (var attempt = 0; attempt < 10; attempt++) // how the two requests interleave differs from attempt to attempt
        {
            var lacking = Request("Bearer " + token, companyId.ToString());
            var anonymous = Request(null, companyId.ToString());

            // This call is not awaited yet, so the anonymous request starts while the member's
            // request may still be waiting on the database.
            var running = FilterFor(lacking).OnAuthorizationAsync(lacking);
            await FilterFor(anonymous).OnAuthorizationAsync(anonymous);
            await running;

            // The member lacks Form.Write and gets 403, and the request without a token gets 401;
            // each request keeps its own answer.
            Assert.Equal(403, ((IStatusCodeActionResult)lacking.Result!).StatusCode);
            Assert.Equal(401, ((IStatusCodeActionResult)anonymous.Result!).StatusCode);
        }
    }
}

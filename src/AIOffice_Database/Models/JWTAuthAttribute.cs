/*
 * Authorization filter that turns a bearer JWT into access to a request. OnAuthorizationAsync
 * resolves both database contexts, lets AllowAnonymous endpoints through, and requires an
 * Authorization header that parses as a JWT. It then decodes the payload, requires a matching row
 * in the Token table, rejects an expired exp, and, if a permission was given, runs
 * CheckCompanyPermission. Each failure sets _context.Result and returns, which stops the action.
 * Because IsReusable is false, every request works on its own clone.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.IdentityModel.Tokens.Jwt;
using System.Text.Json;
using static URSA_APICommon.Models;
using static URSA_Common.IdentityRelated.Models;

namespace AIOffice_Database.Models
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class JWTAuthAttribute :
        Attribute,
        IAsyncAuthorizationFilter,
        IFilterFactory
    {
        /// <summary>
        /// 需要的權限
        /// </summary>
        private readonly string? _requiredPermission;

        /// <summary>
        /// This field is set first thing in OnAuthorizationAsync, and CheckCompanyPermission writes
        /// its failures into this context's Result.
        /// </summary>
        protected AuthorizationFilterContext _context = null!;
        protected AIOffice_Auth.DataBase_AIOffice_AuthContext _authDB = null!;
        protected AIOffice_Platform.DataBase_AIOffice_PlatformContext _platformDB = null!;

        //整個UseCase結束前JWTTokenInfo都會存在。
        protected JWTTokenInfo _tokenInfo = new JWTTokenInfo();

        public JWTAuthAttribute()
        {

        }
        /// <summary>
        /// With "Member", any member of the company passes; any other value needs "Admin" or that
        /// exact string in the member's Permissions.
        /// </summary>
        public JWTAuthAttribute(string requiredPermission)
        {
            this._requiredPermission = requiredPermission;
        }

        /// <summary>
        /// MVC會重複使用屬性實例，每個請求取得自己的副本，欄位才不會被其他請求覆蓋
        /// </summary>
        public bool IsReusable => false;

        /// <summary>
        /// This is a shallow copy: the clone keeps _requiredPermission and shares the initial
        /// _tokenInfo object until GetTokenInfo's result replaces it.
        /// </summary>
        public IFilterMetadata CreateInstance(IServiceProvider serviceProvider) => (IFilterMetadata)MemberwiseClone();

        public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            this._context = context;

            try
            {
                // GetRequiredService throws when a context is not registered, for example when
                // AddDBDI was not called, and that becomes a 500 response.
                _authDB = _context.HttpContext.RequestServices.GetRequiredService<AIOffice_Auth.DataBase_AIOffice_AuthContext>();
                _platformDB = _context.HttpContext.RequestServices.GetRequiredService<AIOffice_Platform.DataBase_AIOffice_PlatformContext>();
            }
            catch
            {
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status500InternalServerError, new ResultModel<int, object>(-1, "無法取得操作物件")).ConvertToIActionResult();
                return;
            }

            // This check runs after the contexts are resolved, so anonymous endpoints still get a
            // 500 when the contexts are missing. The match is on the exact type.
            if (_context.ActionDescriptor.EndpointMetadata.Where(a => a.GetType() == typeof(AllowAnonymousAttribute)).FirstOrDefault() != null)
            {
                return;
            }

            // Only the first Authorization value is read; if the header is absent, the result is
            // 401.
            string? token = _context.HttpContext.Request.Headers.Authorization.FirstOrDefault();
            if (token == null)
            {
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status401Unauthorized, new ResultModel<int, object>(-1, "沒有Token")).ConvertToIActionResult();
                return;
            }

            // Removes the case-sensitive prefix wherever it occurs: "Bearer abc.def.ghi" becomes
            // "abc.def.ghi", and a bare token passes through unchanged.
            token = token.Replace("Bearer ", "");

            var handle = new JwtSecurityTokenHandler();
            try
            {
                // ReadToken only parses the string and checks neither signature nor lifetime. A
                // throw here means the string is not a JWT, which gives 400.
                handle.ReadToken(token);
            }
            catch (Exception)
            {
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status400BadRequest, new ResultModel<int, object>(-1, "Token格式錯誤")).ConvertToIActionResult();
                return;
            }

            _tokenInfo = GetTokenInfo(token);

            // The exact token string must be stored for the UserId taken from its payload. Once
            // that row is gone, the token fails here with 401.
            if (await _authDB.Token.FirstOrDefaultAsync(t => t.UserId.Equals(_tokenInfo.UserId) && t.JwtToken == token) == null)
            {
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status401Unauthorized, new ResultModel<int, object>(-1, "Token不存在")).ConvertToIActionResult();
                return;
            }

            // exp is read as seconds since the Unix epoch and compared in UTC. A token whose exp
            // has passed gives 401 even if its row still exists.
            DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(_tokenInfo.exp);

            if (dateTimeOffset.UtcDateTime < DateTime.UtcNow)
            {
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status401Unauthorized, new ResultModel<int, object>(-1, "Token過期")).ConvertToIActionResult();
                return;
            }

            // The returned bool is not used; a failed check is reported through _context.Result
            // instead.
            if (!string.IsNullOrEmpty(_requiredPermission))
            {
                await CheckCompanyPermission(_requiredPermission);
            }
        }

        /// <summary>
        /// 根據Token取得宣告資訊
        /// </summary>
        private JWTTokenInfo GetTokenInfo(string accessToken)
        {
            try
            {
                // Blank input, or a string with no dot, yields an empty JWTTokenInfo instead of
                // throwing.
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return new JWTTokenInfo();
                }
                if (!(accessToken.Contains(".")))
                {
                    return new JWTTokenInfo();
                }

                // For "h.p.s", the second part "p" is Base64Url-decoded to JSON text and
                // deserialized with the default case-sensitive options. Any exception also yields
                // an empty JWTTokenInfo.
                return JsonSerializer.Deserialize<JWTTokenInfo>(Microsoft.IdentityModel.Tokens.Base64UrlEncoder.Decode(accessToken.Split('.')[1]))!;
            }
            catch (Exception)
            {
                return new JWTTokenInfo();
            }
        }

        /// <summary>
        /// 檢察該操作者是否有足夠權限
        /// </summary>
        protected async Task<bool> CheckCompanyPermission(string permission)
        {
            Guid companyId;

            try
            {
                // CompanyId is read only from the query string, so a route or body value is
                // ignored; if it is missing, the result is 400.
                string? companyIdString = _context.HttpContext.Request.Query["CompanyId"].FirstOrDefault();

                if (string.IsNullOrWhiteSpace(companyIdString))
                {
                    _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status400BadRequest, new ResultModel<int, object>(-1, "未傳入ComapnyId")).ConvertToIActionResult();
                    return false;
                }

                if (!Guid.TryParse(companyIdString, out companyId))
                {
                    _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status400BadRequest, new ResultModel<int, object>(-1, "CompanyId轉換Guid失敗")).ConvertToIActionResult();
                    return false;
                }

                if (await _platformDB.Company.FirstOrDefaultAsync(t => t.CompanyId == companyId) == null)
                {
                    _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status404NotFound, new ResultModel<int, object>(-1, "找不到該Company")).ConvertToIActionResult();
                    return false;
                }

                // Membership is matched on the token's UserId string together with the company,
                // and no matching row gives 403.
                var companyMember = await _platformDB.CompanyMember.FirstOrDefaultAsync(t => t.UserId == _tokenInfo.UserId && t.CompanyId == companyId);

                if (companyMember == null)
                {
                    _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status403Forbidden, new ResultModel<int, object>(-1, "沒有權限操作此公司")).ConvertToIActionResult();
                    return false;
                }

                List<string> permissions = companyMember.Permissions;

                // "Member" succeeds as soon as membership is found, without reading the
                // permissions list.
                if (permission == "Member")
                {
                    return true;
                }

                // "Admin" satisfies any permission; otherwise an entry must match the required
                // name exactly. For example, a list of ["Finance"] checked for "HR" gives 403,
                // while ["Admin"] passes.
                if (!permissions.Contains("Admin") && !permissions.Contains(permission))
                {
                    _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status403Forbidden, new ResultModel<int, object>(-1, "權限不足")).ConvertToIActionResult();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a database failure, becomes a 500 whose message is
                // ex.ToString().
                _context.Result = new ResponseModel<ResultModel<int, object>>(StatusCodes.Status500InternalServerError, new ResultModel<int, object>(-1, ex.ToString())).ConvertToIActionResult();
                return false;
            }
        }
    }
}

// Stands in for URSA_APICommon, the maker's own API response library, which no registry serves.
// Written from its caller, JWTAuthAttribute: a response carries a status code and a body, and becomes an IActionResult.
using Microsoft.AspNetCore.Mvc;

namespace URSA_APICommon
{
    public static class Models
    {
        public class ResponseModel<T>(int statusCode, T body)
        {
            public IActionResult ConvertToIActionResult() => new ObjectResult(body) { StatusCode = statusCode };
        }

        public record ResultModel<TCode, TData>(TCode Code, string Message);
    }
}

// Stands in for URSA_Common, the maker's own common library, which no registry serves.
// Written from its caller, JWTAuthAttribute, which fills JWTTokenInfo with System.Text.Json from a token's payload.
namespace URSA_Common.IdentityRelated
{
    public static class Models
    {
        public class JWTTokenInfo
        {
            public string UserId { get; set; } = string.Empty;

            /// <summary>Expiry, in Unix seconds.</summary>
            public long exp { get; set; }
        }
    }
}

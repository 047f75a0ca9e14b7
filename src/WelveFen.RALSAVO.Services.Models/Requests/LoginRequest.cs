/*
 * Holds credentials and a brand-code sequence that may list several codes or be null.
 */
using System.Collections.Generic;

namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class LoginRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public IEnumerable<string> BrandCode { get; set; }
    }
}

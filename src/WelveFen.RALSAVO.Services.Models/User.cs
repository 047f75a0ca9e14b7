namespace WelveFen.RALSAVO.Services.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The signed-in session kept in secure storage: who it is and the token it signed in with.
    /// </summary>
    public class User
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public string SessionId { get; set; }
        public string SellerCode { get; set; }
        public string UserLevel { get; set; }
        public List<string> Roles { get; set; }
        public string AuthToken { get; set; }
        public string AuthTokenType { get; set; }
        public DateTime LoginDate { get; set; }
        public bool IsRemember { get; set; }
    }
}

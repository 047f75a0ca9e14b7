/*
 * Mirrors the stored fields of AccountInfo as a response shape. It matches AccountInfo field for
 * field in type and nullability, so DateUploaded and IsFirstLogin always hold values. It has no
 * IsAdmin flag, so a reader of this type must check UserType itself.
 */
namespace WelveFen.RALSAVO.Services.Models.Responses
{
    using System;

    public class AccountInfoResponse
    {
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Gender { get; set; }
        public string CivilStatus { get; set; }
        public string SpouseName { get; set; }
        public string TIN { get; set; }
        public DateTime DateUploaded { get; set; }
        public string SecurityQuestion1 { get; set; }
        public string Answer1 { get; set; }
        public string SecurityQuestion2 { get; set; }
        public string Answer2 { get; set; }
        public string Username { get; set; }
        public bool? IsActive { get; set; }
        public int? NumOfLogs { get; set; }
        public DateTime? LastLogDate { get; set; }
        public string UserType { get; set; }
        
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public bool IsFirstLogin { get; set; }
    }
}

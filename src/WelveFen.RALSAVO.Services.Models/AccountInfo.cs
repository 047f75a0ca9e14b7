/*
 * Holds one customer account's profile, security questions and answers, login counters and contact
 * details. The admin flag is not stored; it is derived from UserType each time it is read.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class AccountInfo
    {
        private bool _isAdmin;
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
        /// <summary>
        /// UserType is lowercased before the comparison, so "Admin" or "ADMIN" also give true. A
        /// null UserType short-circuits to null, which does not equal "admin", so the result is
        /// false.
        /// </summary>
        public bool IsAdmin => UserType?.ToLower() == "admin";
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public bool IsFirstLogin { get; set; }
    }
}

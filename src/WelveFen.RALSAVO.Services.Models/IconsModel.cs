/*
 * Holds one string value per icon used across the app's screens and menus. Many icons come in
 * pairs, one for the screen and one with a _MainMenu suffix. Others, such as Construction,
 * Notification and TurnoverStatus, have no main-menu variant. Binding code must name the exact
 * property, because similar names like PaymentAndBalance and PaymentAndBalances are separate
 * members.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class IconsModel
    {
        public string BookAnAppointment { get; set; }
        /// <summary>
        /// The _MainMenu variant of an icon is a separate value from the plain one, so the two can
        /// differ.
        /// </summary>
        public string BookAnAppointment_MainMenu { get; set; }
        public string ChatWithUs { get; set; }
        public string ChatWithUs_MainMenu { get; set; }
        public string Construction { get; set; }
        public string ContractAndFinancing { get; set; }
        public string ContractAndFinancing_MainMenu { get; set; }
        public string DocumentCompliance { get; set; }
        public string DocumentCompliance_MainMenu { get; set; }
        public string LogOut { get; set; }
        public string LogOut_MainMenu { get; set; }
        public string MyChecks { get; set; }
        public string MyChecks_MainMenu { get; set; }
        public string MyProperties { get; set; }
        public string MyProperties_MainMenu { get; set; }
        public string Notification { get; set; }
        public string OnlineRequest { get; set; }
        public string OutstandingBalance { get; set; }
        public string OutstandingBalance_MainMenu { get; set; }
        public string PaymentAndBalance { get; set; }
        /// <summary>
        /// This is a distinct property from PaymentAndBalance just above; the two names differ only
        /// by the trailing s.
        /// </summary>
        public string PaymentAndBalances { get; set; }
        public string PaymentSummary { get; set; }
        public string PaymentSummary_MainMenu { get; set; }
        public string PaymentsApplied { get; set; }
        public string PostDatedChecks { get; set; }
        public string Remitance { get; set; }
        public string SendUsEmail { get; set; }
        public string Services { get; set; }
        public string Services_MainMenu { get; set; }
        public string Settings { get; set; }
        public string Settings_MainMenu { get; set; }
        public string TurnoverStatus { get; set; }
        public string Back{ get; set; }
    }
}

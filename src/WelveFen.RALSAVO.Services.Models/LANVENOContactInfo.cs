/*
 * Holds service desk contact details. There is a phone number and schedule pair for callers within
 * metro, outside metro and outside the Philippines, plus one email address.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class LANVENOContactInfo
    {
        public string WithinMetroPhoneNumber { get; set; }
        public string WithinMetroSchedule { get; set; }
        public string OutsideMetroPhoneNumber { get; set; }
        public string OutsideMetroSchedule { get; set; }
        public string OutsidePhilippinesPhoneNumber { get; set; }
        public string OutsidePhilippinesSchedule { get; set; }
        public string ServiceDeskEmailAddress { get; set; }
    }
}

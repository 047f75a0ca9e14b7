/*
 * Provides contact details as fixed values: each call returns a new LANVENOContactInfo holding
 * phone numbers, calling schedules and a service desk email address.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockLANVENOContactInfoService : IFLIContactInfoService
    {
        public Task<LANVENOContactInfo> GetLANVENOContact()
        {
            // Task.Run queues the construction on the thread pool instead of returning an
            // already-completed task like Task.FromResult, so the result may arrive after the
            // caller's synchronous code has continued.
            return Task.Run(() =>
                        new LANVENOContactInfo
                        {
                            WithinMetroPhoneNumber = "(000) 0-555-0100",
                            WithinMetroSchedule = "(Open M-F, 8:30am to 10:00pm Philippine time)",
                            OutsideMetroPhoneNumber = "1-800-00-555-0100",
                            OutsideMetroSchedule = "Lines are open from Mondays through Fridays 8:30am to 5:30pm Philippine time.",
                            OutsidePhilippinesSchedule = "Lines are open from Mondays through Fridays 8:30am to 5:30pm Philippine time.",
                            ServiceDeskEmailAddress = "servicedesk@company.example"
                        });
        }
    }
}

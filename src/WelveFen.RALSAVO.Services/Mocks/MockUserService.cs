/*
 * Exposes the signed-in user and the impersonating user by reading them from secure settings on
 * every access, with no caching, so each read reflects the latest stored value.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockUserService : IUserService
    {
        private readonly ISecureSettingService _secureSettingService;

        public MockUserService(ISecureSettingService secureSettingService)
        {
            _secureSettingService = secureSettingService;
        }

        public User CurrentUser => _secureSettingService.GetValue<User>(SecuredItem.CurrentUser);

        public User ImpersonatorUser => _secureSettingService.GetValue<User>(SecuredItem.Impersonator);
    }
}

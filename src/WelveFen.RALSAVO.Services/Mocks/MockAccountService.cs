/*
 * Stands in for the account service with a sign-in that accepts one fixed user name, whatever
 * password is given, and stores a hard-coded user profile in secure settings so later code reads
 * it as the signed-in user. The secure-setting service passed to the constructor is the only
 * state, and SignInAsync is the only member here that writes to it.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using System;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockAccountService : IAccountService
    {
        /// <summary>
        /// Store that SignInAsync writes the current user into; it is held for the lifetime of the
        /// mock.
        /// </summary>
        private readonly ISecureSettingService _secureSettingService;

        public MockAccountService(ISecureSettingService secureSettingService)
        {
            _secureSettingService = secureSettingService;
        }

        public Task ChangePasswordAsync(string Id, ChangePasswordRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<AccountInfo> GetAccountInfo(string Id)
        {
            throw new NotImplementedException();
        }

        public Task<AccountInfo> GetAccountInfoAsync(string Id)
        {
            throw new NotImplementedException();
        }

        public Task<AccountInfo> GetAccountInfoByUsername(string userName)
        {
            throw new NotImplementedException();
        }

        public Task<AccountInfo> GetAccountInfoByUsernameAsync(string userName)
        {
            throw new NotImplementedException();
        }

        public Task<string> GetContactUs()
        {
            throw new NotImplementedException();
        }

        public Task GetThemedColor()
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsValidSecurityAnswerAsync(string Id, CheckSecurityAnswerRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<string> ResendSMSOTP(string username)
        {
            throw new NotImplementedException();
        }

        public Task<SignInResult> SignInAsAdminAsync(string userName, string password)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Compares the lower-cased user name, so "Buyer01" and "BUYER01" both pass, and the
        /// password is never read. A null user name throws from ToLower before any check. A
        /// rejected name returns an unsuccessful result with only ErrorMessage set and leaves
        /// secure storage untouched.
        /// </summary>
        public async Task<SignInResult> SignInAsync(string userName, string password)
        {
            if(userName.ToLower() != "buyer01")
            {
                return new SignInResult { ErrorMessage = "Invalid Username or Password" };
            }

            var user = new User
            {
                Id = "1",
                SessionId = "b64b1a0c-590c-477e-bf70-47de00cc5599",
                UserName = "buyer01",
                SellerCode = "2000047824",
                UserLevel = "00007",
                FullName = "Buyer Name 01"
            };
            // The user is saved before success is reported, so a caller that sees IsSuccess true
            // can then read SecuredItem.CurrentUser and get this profile. If this save fails, the
            // exception propagates and no result is returned.
            await _secureSettingService.SetValueAsync(SecuredItem.CurrentUser, user);

            var result = new SignInResult
            {
                IsSuccess = true
            };

            return result;
        }

        public Task SignoutAsync()
        {
            throw new NotImplementedException();
        }

        public Task<AccountInfo> UpdateAccountSecurityInfo(AccountInfo accountInfo)
        {
            throw new NotImplementedException();
        }

        public Task<SecurityUpdateRequest> UpdateAccountSecurityInfo(string Id, SecurityUpdateRequest request)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAccountSecurityInfoAsync(string Id, SecurityUpdateRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<string> ValidateOTP(string username, string OTP)
        {
            throw new NotImplementedException();
        }
    }
}

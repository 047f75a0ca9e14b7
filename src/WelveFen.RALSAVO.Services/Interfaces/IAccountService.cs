/*
 * Contract for account work: looking up account details by id or username, signing in as a user or
 * as an admin, signing out, checking and resending one-time passcodes, updating security details
 * and passwords, checking a security answer, and fetching contact text and a theme colour.
 * Id-based updates take the account id first and a request model second.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IAccountService
    {
        Task<AccountInfo> GetAccountInfoAsync(string Id);
        Task<AccountInfo> GetAccountInfoByUsernameAsync(string userName);
        Task<SignInResult> SignInAsync(string userName, string password);
        Task SignoutAsync();
        Task UpdateAccountSecurityInfoAsync(string Id, SecurityUpdateRequest request);
        Task ChangePasswordAsync(string Id, ChangePasswordRequest request);
        Task<bool> IsValidSecurityAnswerAsync(string Id, CheckSecurityAnswerRequest request);
        Task<SignInResult> SignInAsAdminAsync(string userName, string password);
        Task<string> ValidateOTP(string username, string OTP);
        Task<string> ResendSMSOTP(string username);
        Task<string> GetContactUs();
        Task GetThemedColor();
    }
}

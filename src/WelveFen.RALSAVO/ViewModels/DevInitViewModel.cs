/*
 * On creation, queues work on the main thread that initializes settings with the app version and
 * signs in with fixed credentials. After both calls finish, it waits 1.5 s and then resets
 * navigation to the unit info page with a fixed reference value.
 */
using static WelveFen.RALSAVO.Core.Global;
using WelveFen.RALSAVO.Services.Interfaces;
using Prism.Commands;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class DevInitViewModel : BaseViewModel
    {
        public DevInitViewModel(INavigationService navigationService,
                                   ISettingsService settingsService,
                                   IAccountService accountService) : base(navigationService)
        {

            Device.BeginInvokeOnMainThread(async () =>
            {
                await settingsService.InitializeAsync(Settings.Version);
                await accountService.SignInAsync("dev.user", "YOUR_PASSWORD");


                // The timer starts only after both awaits finish, so a failure in either call
                // means it never navigates.
                Device.StartTimer(TimeSpan.FromMilliseconds(1500), MoveToNextPage);
            });
        }
        bool MoveToNextPage()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                NavigationParameters parameters = new NavigationParameters();
                // Sent to the destination page under the key "ReferenceObject".
                parameters.Add("ReferenceObject", "2016INVUNT0000000014");
                await NavigationService.NavigateAsync("/NavigationPage/UnitHoldingUnitInfoPage", parameters);
            });
            // Returning false stops the timer, so navigation happens once.
            return false;
        }
    }
}

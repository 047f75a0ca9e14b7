/*
 * Holds app-wide constants and configuration values: the service registration mode, the two store
 * listing links, and the version-check settings pulled from the app settings store.
 */
using System;
using WelveFen.DeviceServices.Models;
using WelveFen.RALSAVO.Services.Settings;

namespace WelveFen.RALSAVO.Core
{
	public class Global
	{
		public Global()
		{
		}

        public static class Settings
        {
			public const ServiceRegistration ServiceRegistrationMethod = ServiceRegistration.MockThenTrue;

			public const string PlayStoreUrl = @"https://play.google.com/store/apps/details?id=com.example.servicedesk";
            public const string AppStoreUrl = @"https://apps.apple.com/app/example-service-desk-mobile/id0000000000";

			/// <summary>
			/// These static fields are read from AppSettingsManager once, when the nested Settings
			/// class is first initialized. Later changes to the settings store do not reach them.
			/// </summary>
			public static string Version = AppSettingsManager.Settings["Application:Version"];
			public static string VersionAPI = AppSettingsManager.Settings["MobileVersionAPI:BaseUrl"];
            public static string VersionAPIUsername = AppSettingsManager.Settings["MobileVersionAPI:Username"];
            public static string VersionAPIPassword = AppSettingsManager.Settings["MobileVersionAPI:Password"];
        }
    }
}

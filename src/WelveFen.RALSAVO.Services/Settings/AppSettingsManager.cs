using System;
using System.IO;
using Microsoft.Extensions.Configuration;

namespace WelveFen.RALSAVO.Services.Settings
{
    /// <summary>
    /// The app's settings: appsettings.json beside the app, where an environment variable named
    /// RALSAVO_Section__Key replaces the value of Section:Key.
    /// </summary>
    public static class AppSettingsManager
    {
        public static IConfiguration Settings { get; } = new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: false)
            .AddEnvironmentVariables("RALSAVO_")
            .Build();
    }

    /// <summary>
    /// How the app wires its services: the mock set first, then the real set over it.
    /// </summary>
    public enum ServiceRegistration
    {
        MockThenTrue
    }
}

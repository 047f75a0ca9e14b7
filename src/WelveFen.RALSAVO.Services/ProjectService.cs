/*
 * Reads project lists from the remote API, either all projects or only those at a given location,
 * and optionally only projects with available units. Every method builds its URL from
 * `Settings.BaseApiUrl`, sends a GET through the inherited `ApiClient` and converts the result
 * with `GetValueOnlyOnSuccess`. The four methods differ only in the endpoint path. Exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;

namespace WelveFen.RALSAVO.Services
{
    public class ProjectService : BaseService, IProjectService
    {
        public ProjectService(ISecureSettingService secureSettingService, ISettingsService settingsService)
            : base(secureSettingService, settingsService)
        {
        }

        public async Task<IEnumerable<Project>> GetAsync()
        {
            try
            {
                var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/project");

                var apiResult = await ApiClient.GetAsync(url);

                return apiResult.GetValueOnlyOnSuccess<IEnumerable<Project>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// `location` becomes a path segment, so the server chooses the projects. The client does
        /// no filtering.
        /// </summary>
        public async Task<IEnumerable<Project>> GetByLocationAsync(string location)
        {
            try
            {
                var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/project/bylocation/{location}");
                
                var apiResult = await ApiClient.GetAsync(url);

                return apiResult.GetValueOnlyOnSuccess<IEnumerable<Project>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// The unfiltered list narrowed to projects with available units. It is the location-free
        /// counterpart of `GetWithAvailableUnitsByLocationAsync`.
        /// </summary>
        public async Task<IEnumerable<Project>> GetWithAvailableUnitsAsync()
        {
            try
            {
                var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/project/withavailableunits");

                var apiResult = await ApiClient.GetAsync(url);

                return apiResult.GetValueOnlyOnSuccess<IEnumerable<Project>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
      
        public async Task<IEnumerable<Project>> GetWithAvailableUnitsByLocationAsync(string location)
        {
            try
            {
                // Combines both filters: the location segment comes first, then the
                // available-units suffix. This mirrors the phase-building endpoint layout.
                var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/project/bylocation/{location}/withavailableunits");

                var apiResult = await ApiClient.GetAsync(url);
                
                return apiResult.GetValueOnlyOnSuccess<IEnumerable<Project>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}

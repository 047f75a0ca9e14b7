/*
 * Selects settings by group, key and environment, the same three fields that
 * WebSettingsResponse.Data carries.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class WebSettingsRequest
    {
        public string Group { get; set; }

        public string Key { get; set; }

        public string Environment { get; set; }
    }
}

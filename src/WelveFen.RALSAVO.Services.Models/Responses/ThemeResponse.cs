/*
 * Maps a theme JSON object of color and title strings onto properties through Newtonsoft
 * attributes, so the JSON names, not the C# names, set the wire format. Values stay raw strings
 * with no color parsing.
 */
using Newtonsoft.Json;

namespace WelveFen.RALSAVO.Services.Models.Responses
{
    public class ThemeResponse
    {
        [JsonProperty("mobileTitle")]
        public string MobileTitle { get; set; }

        /// <summary>
        /// The property name differs from its JSON key, so renaming the property leaves the key
        /// "bgColor" unchanged.
        /// </summary>
        [JsonProperty("bgColor")]
        public string BaseBgColor { get; set; }

        [JsonProperty("fontColor")]
        public string FontColor { get; set; }

        [JsonProperty("titleLabelColor")]
        public string TitleLabelColor { get; set; }

        [JsonProperty("btnTextColor")]
        public string ButtonTextColor { get; set; }

        [JsonProperty("btnBgColor")]
        public string ButtonBgColor { get; set; }

        [JsonProperty("secondaryBtnTextColor")]
        public string SecondBtnTextColor { get; set; }

        /// <summary>
        /// Despite its name, this holds the secondary button background from "secondaryBtnBgColor".
        /// </summary>
        [JsonProperty("secondaryBtnBgColor")]
        public string SecondBgColor { get; set; }

        [JsonProperty("gradientStart")]
        public string GradientStart { get; set; }

        [JsonProperty("gradientEnd")]
        public string GradientEnd { get; set; }

        /// <summary>
        /// Bound to the short JSON key "navMenu", not a name ending in BgColor.
        /// </summary>
        [JsonProperty("navMenu")]
        public string NavMenuBottomBgColor { get; set; }

        [JsonProperty("labelColor")]
        public string LabelColor { get; set; }

        [JsonProperty("textColor")]
        public string TextColor { get; set; }

        /// <summary>
        /// Bound to "navBarFontColor" even though the property says Txt.
        /// </summary>
        [JsonProperty("navBarFontColor")]
        public string NavBarTxtColor { get; set; }

        [JsonProperty("navBarBackgroundColor")]
        public string NavBarBackgroundColor { get; set; }
    }
}

namespace WelveFen.RALSAVO.MobileSettings.ThemeBased
{
    /// <summary>
    /// Colours are kept as strings and are not checked here; any format turns up only where they
    /// are turned into colours.
    /// </summary>
    public class BrandTheme
    {
        public string CopyrightMessage { get; set; }

        public string TitleLabelColor { get; set; }

        public string BaseFontColor { get; set; }

        /// <summary>
        /// The base text color.
        /// </summary>
        public string BaseTextColor { get; set; }

        /// <summary>
        /// The base label text color.
        /// </summary>
        public string BaseLabelTextColor { get; set; }

        /// <summary>
        /// The base background color.
        /// </summary>
        public string BaseBgColor { get; set; }

        /// <summary>
        /// The primary button text color.
        /// </summary>
        public string PrimaryBtnTxtColor { get; set; }

        /// <summary>
        /// The primary button background color.
        /// </summary>
        public string PrimaryBtnBGColor { get; set; }

        /// <summary>
        /// The secondary button text color.
        /// </summary>
        public string SecondaryBtnTxtColor { get; set; }

        /// <summary>
        /// The secondary button background color.
        /// </summary>
        public string SecondaryBtnBGColor { get; set; }

        /// <summary>
        /// The nav bar text color.
        /// </summary>
        public string NavBarTxtColor { get; set; }

        /// <summary>
        /// The nav bar background color.
        /// </summary>
        public string NavBarBgColor { get; set; }

        public string NavMenuBottomBgColor { get; set; }

        /// <summary>
        /// GradientStart and GradientEnd are two ends of one gradient, so set them together.
        /// </summary>
        public string GradientStart { get; set; }

        public string GradientEnd { get; set; }
    }
}

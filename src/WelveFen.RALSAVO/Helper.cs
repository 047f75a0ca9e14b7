/*
 * Translates status strings and true/false flags into colors from a small fixed RGB palette, and
 * records page visits in Firebase Analytics. The status methods share the AppColors palette, so
 * the same green, red or yellow means different things depending on which method picked it. The
 * analytics method is separate from the colors and works through the plugin's shared Current
 * instance.
 */
using System;

namespace WelveFen.RALSAVO
{
    public static class Helper
    {
        /// <summary>
        /// Each getter builds a new color on every read, and the three-argument FromArgb makes it
        /// fully opaque (alpha 255).
        /// </summary>
        public static class AppColors
        {
            public static System.Drawing.Color Green
            {
                get
                {
                    return System.Drawing.Color.FromArgb(28, 188, 156);
                }
            }

            public static System.Drawing.Color Red
            {
                get
                {
                    return System.Drawing.Color.FromArgb(233, 76, 61);
                }
            }

            public static System.Drawing.Color Yellow
            {
                get
                {
                    return System.Drawing.Color.FromArgb(236, 185, 44);
                }
            }

            public static System.Drawing.Color Blue
            {
                get
                {
                    return System.Drawing.Color.FromArgb(52, 153, 219);
                }
            }

            public static System.Drawing.Color LightBlue
            {
                get
                {
                    return System.Drawing.Color.FromArgb(35, 202, 245);
                }
            }
        }

        /// <summary>
        /// Each case is an exact, case-sensitive match on the whole string, so a null, an unlisted
        /// value or a differently cased one such as "fully paid" falls through to Gray.
        /// </summary>
        public static System.Drawing.Color GetAccountStatusColor(string status)
        {
            switch (status)
            {
                case "Fully Paid":
                    return AppColors.Green;
                case "Account Closed":
                    return AppColors.Red;
                case "In Need of Immediate Attention":
                    return AppColors.Yellow;
                case "On-going Payments":
                    return AppColors.Blue;
                default:
                    return System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// True gives Green and false gives Red, the same mapping GetTurnoverStatusColor uses.
        /// </summary>
        public static System.Drawing.Color GetDocumentStatusColor(bool isComplete)
        {
            if (isComplete)
            {
                return AppColors.Green;
            }
            else
            {
                return AppColors.Red;
            }
        }

        public static System.Drawing.Color GetTurnoverStatusColor(bool isQualified)
        {
            if (isQualified)
            {
                return AppColors.Green;
            }
            else
            {
                return AppColors.Red;
            }
        }

        /// <summary>
        /// Unlike GetAccountStatusColor, Red here marks the first stage ("Awaiting Commencement")
        /// rather than a closed account; null or unmatched input gives Gray.
        /// </summary>
        public static System.Drawing.Color GetConstructionStatusColor(string status)
        {
            switch (status)
            {
                case "Awaiting Commencement":
                    return AppColors.Red;
                case "Ongoing Construction":
                    return AppColors.Yellow;
                case "Completed":
                    return AppColors.Green;
                default:
                    return System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Sets the user ID, the contract_number user property and the current screen before
        /// logging the ralsavo_user event, so the event is recorded against that identity and
        /// screen. Null arguments become empty strings for those three calls, and access_date is
        /// the local time formatted for the current culture.
        /// </summary>
        public static void AnalyticsOpenPageLog(string username, string contractNumber, string pageTitle, string pageName)
        {
            Plugin.FirebaseAnalytics.CrossFirebaseAnalytics.Current.SetUserId(username ?? "");
            Plugin.FirebaseAnalytics.CrossFirebaseAnalytics.Current.SetUserProperty("contract_number", contractNumber ?? "");
            Plugin.FirebaseAnalytics.CrossFirebaseAnalytics.Current.SetCurrentScreen(pageTitle ?? "", pageName ?? "");
            Plugin.FirebaseAnalytics.CrossFirebaseAnalytics.Current.LogEvent("ralsavo_user", new Plugin.FirebaseAnalytics.Parameter[] {
                new Plugin.FirebaseAnalytics.Parameter("username", username),
                new Plugin.FirebaseAnalytics.Parameter("contract_number", contractNumber),
                new Plugin.FirebaseAnalytics.Parameter("access_date", DateTime.Now.ToString())
            });
        }

    }
}

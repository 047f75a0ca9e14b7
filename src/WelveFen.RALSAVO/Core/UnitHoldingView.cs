/*
 * Models the four-step unit hold flow as fixed static steps. Each step has a position, a header
 * title and the navigation page name that is used to show it. Next moves from step 1 to 2 to 3 to
 * 4 by index.
 */
using System;

namespace WelveFen.RALSAVO.Core
{
    public class UnitHoldingView
    {
        public int Index { get; set; }
        public string Title { get; set; }
        public string View { get; set; }

        public static UnitHoldingView UnitInfo = new UnitHoldingView() { Index = 1, Title = "Unit Hold: 1 of 4", View = "UnitHoldingUnitInfoPage" };
        public static UnitHoldingView BuyerInfo = new UnitHoldingView() { Index = 2, Title = "Unit Hold: 2 of 4", View = "UnitHoldingBuyerInfoPage" };
        public static UnitHoldingView SellerInfo = new UnitHoldingView() { Index = 3, Title = "Unit Hold: 3 of 4", View = "UnitHoldingSellerInfoPage" };
        public static UnitHoldingView PaymentInfo = new UnitHoldingView() { Index = 4, Title = "Unit Hold: 4 of 4", View = "UnitHoldingPaymentInfoPage" };

        /// <summary>
        /// Always returns the first step, whichever instance is asked.
        /// </summary>
        public UnitHoldingView Main { get { return UnitInfo; } }
        public UnitHoldingView Next { get { return GetNextView(); } }

        /// <summary>
        /// The result depends only on Index. For example, any instance with Index 2 returns
        /// SellerInfo. Index 4, or any value outside 1 to 3, gives null, so callers must check for
        /// null before navigating.
        /// </summary>
        private UnitHoldingView GetNextView()
        {
            if (Index == 1) return BuyerInfo;
            if (Index == 2) return SellerInfo;
            if (Index == 3) return PaymentInfo;
            return null;
        }
    }
}

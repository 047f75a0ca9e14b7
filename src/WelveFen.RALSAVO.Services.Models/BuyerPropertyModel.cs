/*
 * Describes one property a buyer holds. It combines the inherited Code and Name with the
 * contract's unit details, several status texts and two payment dates. The payment dates are
 * nullable, so a missing last or next payment stays unset.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class BuyerPropertyModel : BaseItemModel
    {
        /// <summary>
        /// This class has no constructor, so the unit details stay null until a caller assigns
        /// them.
        /// </summary>
        public ContractUnits ContractUnits { get; set; }
        public string UnitName{ get; set; }
        public string ContractNumber { get; set; }
        public string AccountStatus { get; set; }
        public string RequiredDocuments { get; set; }
        public string TurnoverStatus { get; set; }
        public string ConstructionStatus { get; set; }
        public DateTime? LastPayment { get; set; }
        public DateTime? NextDuePayment { get; set; }
        public string ImageUrl { get; set; }
        public string DelinquencyStatus { get; set; }
        public bool IsAccountClosed { get; set; }
        public bool IsNotQualifiedForTurnover { get; set; }
        public string ContractNumberFormatted { get; set; }
    }
}

/*
 * Bundles what one unit holding needs: the inventory unit, financing scheme, contract type,
 * customer, document attachments, sales country and office, sellers and remittances.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System.Collections.Generic;

    public class UnitHoldingDTO
    {
        /// <summary>
        /// The constructor creates the customer and the three lists up front, so callers can add to
        /// them directly. InventoryUnit and the other lookup items stay null until they are
        /// assigned.
        /// </summary>
        public UnitHoldingDTO()
        {
            Customer = new Customer();
            DocumentAttachement = new List<DocumentAttachement>();
            Sellers = new List<SellerDTO>();
            Remittance = new List<RemittanceDTO>();
        }

        public InventoryUnit InventoryUnit { get; set; }
        public FinancingSchemeType FinancingSchemeType { get; set; }
        public ContractType ContractType { get; set; }
        public Customer Customer { get; set; }
        public List<DocumentAttachement> DocumentAttachement { get; set; }
        public SalesCountry SalesCountry { get; set; }
        public SalesOffice SalesOffice { get; set; }
        public List<SellerDTO> Sellers { get; set; }
        public List<RemittanceDTO> Remittance { get; set; }
    }
}

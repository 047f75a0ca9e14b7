/*
 * Returns a fixed set of six BuyerPropertyModel records for any user in place of a real
 * IPropertyService, covering a range of account, turnover and document statuses. GetProperties
 * builds a new list on a thread-pool thread on every call. SelectedProperty is plain settable
 * state on the service instance, and GetProperties neither reads nor changes it.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockPropertyService : IPropertyService
    {
        /// <summary>
        /// The value lives as long as this service instance, so every holder of the same instance
        /// sees whatever was last assigned.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        /// <summary>
        /// userName is never read, so every caller gets the same six records. Each call creates new
        /// objects, so edits to one result do not carry over to the next.
        /// </summary>
        public async Task<IEnumerable<BuyerPropertyModel>> GetProperties(string userName)
        {
            try
            {
                // LastPayment and NextDuePayment on every record are DateTime.Now, taken as that
                // record is built, so both equal the call time rather than any schedule.
                return await Task.Run(() =>
                {
                    // Flags are set only where they apply: IsNotQualifiedForTurnover on the fourth
                    // record and IsAccountClosed on the sixth, while the rest leave both at their
                    // defaults. The sixth record also leaves RequiredDocuments unset, and the
                    // ImageUrl numbers do not follow record order.
                    return new List<BuyerPropertyModel>
                    {
                        new BuyerPropertyModel
                        {
                            // ContractNumber differs in its last group (73735 to 73740), so it is
                            // unique within this list. BlockFloor and PhaseBuilding values repeat
                            // across records: "Building B" and "F(NDF-S)" twice, "Building E" and
                            // "E(NDF-S)" twice.
                            ContractUnits = new ContractUnits { Project = "SUNNY BROOKE", PhaseBuilding = "Building B", BlockFloor = "F(NDF-S)", LotUnitNumber = "306" },
                            AccountStatus = "On-going Payments",
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73735",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit1.jpg",
                            RequiredDocuments = "You Have Lacking Requirements",
                            TurnoverStatus = "Turned Over"
                        },
                        new BuyerPropertyModel
                        {
                            ContractUnits = new ContractUnits { Project = "BELVEDERE TOWNE", PhaseBuilding = "Building B", BlockFloor = "F(NDF-S)", LotUnitNumber = "307" },
                            AccountStatus = "On-going Payments",
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73736",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit7.jpg",
                            RequiredDocuments = "You Have Lacking Requirements",
                            TurnoverStatus = "Your Property is Ready for Turnover"
                        },
                        new BuyerPropertyModel
                        {
                            ContractUnits = new ContractUnits { Project = "GRAND CENIA HOTEL &  RESIDENCE", PhaseBuilding = "Building C", BlockFloor = "G(NDF-S)", LotUnitNumber = "308" },
                            AccountStatus = "On-going Payments",
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73737",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit3.jpg",
                            RequiredDocuments = "Complete",
                            TurnoverStatus = "Your Property is Ready for Turnover"
                        },
                        new BuyerPropertyModel
                        {
                            ContractUnits = new ContractUnits { Project = "STUDIO ZEN Private Dormitel and Residences", PhaseBuilding = "Building E", BlockFloor = "E(NDF-S)", LotUnitNumber = "309" },
                            AccountStatus = "Fully Paid",
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73738",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit4.jpg",
                            RequiredDocuments = "Complete",
                            TurnoverStatus = "Your Property is not yet Qualified for Turnover",
                            IsNotQualifiedForTurnover = true
                        },
                        new BuyerPropertyModel
                        {
                            ContractUnits = new ContractUnits { Project = "ALDEA REAL", PhaseBuilding = "Phase 1", BlockFloor = "Block 1", LotUnitNumber = "001" },
                            AccountStatus = "In Need of Immediate Attention",
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73739",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit5.jpg",
                            RequiredDocuments = "Complete",
                            TurnoverStatus = "On-going Preparations for Turnover"
                        },
                        new BuyerPropertyModel
                        {
                            ContractUnits = new ContractUnits { Project = "One Oasis Cebu", PhaseBuilding = "Building E", BlockFloor = "E(NDF-S)", LotUnitNumber = "310" },
                            AccountStatus = "Account Closed",
                            IsAccountClosed = true,
                            LastPayment = DateTime.Now,
                            NextDuePayment = DateTime.Now,
                            ContractNumber = "10000000-0010-0000-73740",
                            DelinquencyStatus = "Complete",
                            ImageUrl = "mock_unit6.jpg",
                            TurnoverStatus = "On-going Preparations for Turnover"
                        }
                    };
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

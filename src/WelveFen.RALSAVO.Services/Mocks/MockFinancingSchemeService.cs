/*
 * Supplies financing data from fixed values: a list of contract types, a list of financing scheme
 * types and a single unit price. None of the three methods reads its arguments, so every reference
 * object and code gets the same answer. Each call builds new objects and returns an
 * already-completed task.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockFinancingSchemeService : IFinancingSchemeService
    {
        /// <summary>
        /// Both parameters are ignored. The nine contract types always come back in this order,
        /// F001 first and then the Z codes.
        /// </summary>
        public Task<IEnumerable<ContractType>> GetContractTypes(string referenceObject, string financingSchemeTypeCode)
        {
            var result = new List<ContractType>();

            result.Add(new ContractType
            {
                Code = "F001",
                Name = "LANVENO Finance"
            });

            result.Add(new ContractType
            {
                Code = "Z001",
                Name = "Cash Sales"
            });

            result.Add(new ContractType
            {
                Code = "Z002",
                Name = "Deferred Cash"
            });

            result.Add(new ContractType
            {
                Code = "Z003",
                Name = "Bank Financed"
            });

            result.Add(new ContractType
            {
                Code = "Z004",
                Name = "In-House Financing"
            });

            result.Add(new ContractType
            {
                Code = "Z005",
                Name = "Externally Financed Contracts"
            });

            result.Add(new ContractType
            {
                Code = "Z006",
                Name = "Group Financing Contract"
            });

            result.Add(new ContractType
            {
                Code = "Z008",
                Name = "HDMF"
            });

            result.Add(new ContractType
            {
                Code = "Z009",
                Name = "Spot Cash"
            });

            // The explicit type argument is needed because Task<T> is not covariant. Without it
            // the call would produce Task<List<ContractType>>, which does not convert to the
            // declared Task<IEnumerable<ContractType>>.
            return Task.FromResult<IEnumerable<ContractType>>(result);
        }

        /// <summary>
        /// referenceObject is not read, so the same seven scheme types come back for any value,
        /// including null.
        /// </summary>
        public Task<IEnumerable<Models.FinancingSchemeType>> GetSchemeTypesByReferenceObject(string referenceObject)
        {
            var result = new List<Models.FinancingSchemeType>();


            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS01",
                Name = "Financing Scheme - Regular"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS02",
                Name = "Financing Scheme - Promo"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS04",
                Name = "Financing Scheme - HDMF"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS05",
                Name = "Financing Scheme - Regular (Local)"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS06",
                Name = "Financing Scheme - Regular (Foreign)"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS07",
                Name = "Financing Scheme - PROMO (Local Buyer)"
            });

            result.Add(new Models.FinancingSchemeType
            {
                Code = "FS08",
                Name = "Financing Scheme - PROMO (Foreign Buyer)"
            });

            return Task.FromResult<IEnumerable<Models.FinancingSchemeType>>(result);
        }

        /// <summary>
        /// Both arguments are ignored, so every unit gets a total contract price of 1500000 and a
        /// reservation fee of 50000. A new InventoryUnitPricing is created on each call, so a
        /// caller that changes it affects no other caller.
        /// </summary>
        public Task<InventoryUnitPricing> GetUnitPricing(string referenceObject, string contractTypeCode)
        {
            return Task.FromResult<InventoryUnitPricing>(new InventoryUnitPricing
            {
                TotalContractPrice = 1500000,
                ReservationFee = 50000M
            });
        }
    }
}

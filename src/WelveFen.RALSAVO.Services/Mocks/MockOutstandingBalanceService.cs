/*
 * Serves outstanding-balance data for a contract from six fabricated payment dues that are rebuilt
 * on every call. Both the list method and the summary method draw from the same private builder,
 * so the summary totals exactly the rows the list returns. The contract number passed in does not
 * select rows; every call yields the same six dues whatever contract is asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockOutstandingBalanceService : IOutstandingBalanceService
    {
        public string GetDownloadLink(string contractNumber)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the six dues unchanged; contractNumber is ignored, and the rows themselves carry
        /// ContractNumber "001".
        /// </summary>
        public async Task<IEnumerable<ContractPaymentDue>> GetOutstandingBalancesAsync(string contractNumber)
        {
            var dues = await GetDummyPaymentDues();
            return dues;
        }

        public async Task<ContractOutstandingBalanceSummary> GetOutstandingBalanceSummaryAsync(string contractNumber)
        {
            var dues = await GetDummyPaymentDues();
            // GetValueOrDefault turns the nullable Insurance and LPC into plain numbers, with a
            // missing value counting as zero, so those totals are non-nullable. With six dues of
            // Amount 10000, Insurance 200 and LPC 500, TotalUnpaid is 60000, TotalInsurance 1200
            // and TotalLPC 3000; ContractNumber echoes the argument, not the rows' "001".
            return new ContractOutstandingBalanceSummary
            {
                ContractNumber = contractNumber,
                TotalAmount = dues.Select(d => d.TotalAmount).Sum(),
                TotalInsurance = dues.Select(d => d.Insurance.GetValueOrDefault()).Sum(),
                TotalUnpaid = dues.Select(d => d.Amount).Sum(),
                TotalLPC = dues.Select(d => d.LPC.GetValueOrDefault()).Sum()
            };
        }

        /// <summary>
        /// Builds fresh objects on each call, so DueDate and DateUploaded take the clock at that
        /// moment and differ between calls; Task.Run moves the building onto a thread-pool thread.
        /// </summary>
        private async Task<IEnumerable<ContractPaymentDue>> GetDummyPaymentDues()
        {
            return await Task.Run(() =>
            {
                // Shared values assigned to every due; the int constants convert implicitly to the
                // due's property types.
                const int insurance = 200;
                const int lpc = 500;
                const int lpcPctRate = 30;
                
                var items = new List<ContractPaymentDue>
                {
                    new ContractPaymentDue
                    {
                        // Only the second due sets DateUploaded; the other five leave it at its
                        // default.
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate
                    },
                    new ContractPaymentDue
                    {
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate,
                        DateUploaded = DateTime.Now
                    },
                    new ContractPaymentDue
                    {
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate
                    },
                    new ContractPaymentDue
                    {
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate
                    },
                    new ContractPaymentDue
                    {
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate
                    },
                    new ContractPaymentDue
                    {
                        ContractNumber = "001",
                        Amount = 10000m,
                        Delinquent = 100,
                        DueDate = DateTime.Now,
                        Insurance = insurance,
                        LPC = lpc,
                        LPCPctRate = lpcPctRate
                    },
                };
                return items;
            });
        }
    }
}

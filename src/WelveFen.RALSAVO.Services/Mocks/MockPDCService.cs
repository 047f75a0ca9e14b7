/*
 * Implements IPDCService with hard-coded data in place of a real source: a fixed list of check
 * status names, a list of check rows, a per-group count summary and a download link. No public
 * member reads its contractNumber argument, so every contract gets the same data. Each async
 * method builds a new list inside Task.Run on every call, so a caller may change a result without
 * affecting later calls, and the class keeps no state between calls.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockPDCService : IPDCService
    {
        /// <summary>
        /// The five names are in alphabetical order and are exactly the CheckStatus values used in
        /// GetContractPDCAsync, where "On Hold" and "Remaining" both fall into the "Remaining"
        /// group.
        /// </summary>
        public async Task<IEnumerable<string>> GetCheckStatusesAsync()
        {
            // Task.Run builds the list on a thread-pool thread, and awaiting it hands back that
            // new List as the IEnumerable result.
            return await Task.Run(() => { 
                return new List<string>
                {
                    "Cancelled",
                    "Cleared",
                    "On Hold",
                    "Remaining",
                    "Returned"
                };
            });
        }

        /// <summary>
        /// Each row carries a CheckStatus and a coarser CheckStatusGroup. "On Hold" rows are
        /// grouped as "Remaining", and every other status is its own group, so five statuses give
        /// four groups.
        /// </summary>
        public async Task<IEnumerable<ContractPDC>> GetContractPDCAsync(string contractNumber)
        {
            return await Task.Run(() =>
            {
               // Only the first three rows have distinct AckReceiptNo and CheckNumber values, and
               // every later row reuses AC004 and C0004, so neither field identifies a row here.
               // Amount is 12311 on all 17 rows, so a total over the list is 12311 × 17 = 209287.
               // CheckDate is DateTime.Now, read as each row is built, so every date is the moment
               // of the call and changes between calls.
               return new List<ContractPDC>
               {
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC001", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0001", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC002", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0002", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC003", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0003", CheckStatus = "Cancelled", CheckStatusGroup = "Cancelled" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "On Hold", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "On Hold", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "On Hold", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Remaining", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Remaining", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Remaining", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Remaining", CheckStatusGroup = "Remaining" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Returned", CheckStatusGroup = "Returned" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
                   new ContractPDC {  ContractNumber = "001", AckReceiptNo = "AC004", Amount = 12311, BankBranch = "QC", BankName = "BDO", CheckDate = DateTime.Now, CheckNumber = "C0004", CheckStatus = "Cleared", CheckStatusGroup = "Cleared" },
               };
            });
        }

        /// <summary>
        /// The contractNumber argument is ignored; the counts match the groups of the
        /// GetContractPDCAsync list: Cancelled 1, Cleared 9, Remaining 7 and Returned 1.
        /// </summary>
        public async Task<IEnumerable<ContractPDCSummary>> GetContractPDCSummaryAsync(string contractNumber)
        {
            // Every row uses ContractNumber "0001" whatever the argument. Each row pairs one
            // CheckStatusGroup with a fixed CheckCount instead of counting GetContractPDCAsync's
            // rows at run time.
            return await Task.Run(() => {
                return new List<ContractPDCSummary>
                {
                    new ContractPDCSummary {ContractNumber = "0001", CheckStatusGroup = "Cancelled", CheckCount = 1 },
                    new ContractPDCSummary {ContractNumber = "0001", CheckStatusGroup = "Cleared", CheckCount = 9 },
                    new ContractPDCSummary {ContractNumber = "0001", CheckStatusGroup = "Remaining", CheckCount = 7 },
                    new ContractPDCSummary {ContractNumber = "0001", CheckStatusGroup = "Returned", CheckCount = 1 }
                };
            });
        }

        /// <summary>
        /// Unlike the other members, this method is synchronous and returns a constant without
        /// reading contractNumber.
        /// </summary>
        public string GetDownloadLink(string contractNumber)
        {
            return "";
        }
        /// <summary>
        /// Builds six ContractPaymentDue rows for contract "001" on a thread-pool thread. Every row
        /// takes its Insurance, LPC and LPCPctRate from the locals below.
        /// </summary>
        private async Task<IEnumerable<ContractPaymentDue>> GetDummyPaymentDues()
        {
            return await Task.Run(() => {
                // Each row's Amount is a fixed 10000 and its Delinquent a separate 100.
                var insurance = 200;
                // Because the rows share these locals, changing one value here changes it on all
                // six rows at once.
                var lpc = 500;
                var lpcPctRate = 30;

                    // Only the second row sets DateUploaded, and the other rows leave it at its
                    // default. DueDate on each row is the time of the call.
                    return new List<ContractPaymentDue> {
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate },
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate,DateUploaded = DateTime.Now },
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate },
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate },
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate },
                new ContractPaymentDue { ContractNumber = "001", Amount = 10000 , Delinquent = 100, DueDate = DateTime.Now, Insurance = insurance, LPC = lpc, LPCPctRate = lpcPctRate }
            };
            });
        }
    }
}

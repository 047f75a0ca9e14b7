/*
 * Supplies a fixed list of four bank code and name pairs as an already-completed task, so callers
 * awaiting it never wait on I/O.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockBillsPaymentBankService : IBillsPaymentBankService
    {
        /// <summary>
        /// Builds a new list on each call, so a caller that casts and edits the result cannot
        /// change what later calls receive.
        /// </summary>
        public Task<IEnumerable<BillsPaymentBank>> GetAsync()
        {
            return Task.FromResult<IEnumerable<BillsPaymentBank>>(
                    new List<BillsPaymentBank>
                    {
                        new BillsPaymentBank { Code = "BDO", Name = "Banco De Oro" },
                        new BillsPaymentBank { Code = "BPI", Name = "Bank of the Philippine Islands" },
                        new BillsPaymentBank { Code = "RCBC", Name = "Rizal Commercial Banking Corporation" },
                        new BillsPaymentBank { Code = "MB", Name = "Metro Bank" }
                    }
                );
        }
    }
}

/*
 * Lists the compliance documents recorded for a contract from a fixed set of 22 records spread
 * over six contract numbers. GetDummyDocs rebuilds the whole set on a thread-pool thread on each
 * call and stamps most records with the current time. GetAllDocuments awaits that set, keeps the
 * records whose ContractNumber equals the argument and copies them into a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockDocumentComplianceService : IDocumentComplianceService
    {
        /// <summary>
        /// The records are created anew on each call, so DateSubmitted values move forward between
        /// calls and edits to returned objects are lost on the next call. DateTime.Now gives local
        /// time, not UTC.
        /// </summary>
        async Task<IEnumerable<ContractDocuments>> GetDummyDocs()
        {
            // Task.Run builds the list on the thread pool, and the returned task completes only
            // once the list is built, which is why GetAllDocuments awaits it before filtering.
            return await Task.Run(() =>
                {
                    // Records are grouped by contract number in ascending order: four each for the
                    // numbers ending 73735 through 73739 and two for 73740. GetAllDocuments keeps
                    // this order within a contract.
                    List<ContractDocuments> data = new List<ContractDocuments>()
                    {
                        new ContractDocuments
                        {
                            // Every contract number here also appears in
                            // MockContractDetailsService's list, so a contract found there has at
                            // least two documents here. A contract added there returns no
                            // documents unless matching rows are added here too.
                            ContractNumber = "10000000-0010-0000-73735",
                            Documents = "Marriage Contract",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73735",
                            Documents = "Certificate of Employment and Compensation",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73735",
                            Documents = "Deed of Assignment of Rights for Limited Common Ar",
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73735",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73736",
                            Documents = "Marriage Contract",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73736",
                            Documents = "Deed of Assignment of Rights for Limited Common Ar",
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73736",
                            Documents = "CTC - Buyer",
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73736",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73737",
                            Documents = "Marriage Contract",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73737",
                            Documents = "Deed of Assignment of Rights for Limited Common Ar",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73737",
                            Documents = "CTC - Buyer",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73737",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73738",
                            Documents = "Marriage Contract",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73738",
                            Documents = "Deed of Assignment of Rights for Limited Common Ar",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73738",
                            Documents = "CTC - Buyer",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73738",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73739",
                            Documents = "Marriage Contract",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73739",
                            Documents = "Proxy Letter",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73739",
                            Documents = "CTC - Buyer",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73739",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73740",
                            Documents = "CTC - Buyer",
                            DateSubmitted = System.DateTime.Now,
                        },
                        new ContractDocuments
                        {
                            ContractNumber = "10000000-0010-0000-73740",
                            Documents = "Payslip",
                            DateSubmitted = System.DateTime.Now,
                        }
                    };

                    // Three records never set DateSubmitted: the Deed entry for 73735, and the
                    // Deed and CTC - Buyer entries for 73736. Only those keep the property type's
                    // default value, so a check on the date would treat just these three as not
                    // submitted.
                    return data;
                }
            );
        }

        /// <summary>
        /// For "10000000-0010-0000-73740" the result is two records, CTC - Buyer then Payslip, and
        /// an unknown or null number gives an empty list, not null. ToList runs the filter once, so
        /// the caller holds a fixed list rather than a deferred query re-run on each enumeration.
        /// </summary>
        public async Task<IEnumerable<ContractDocuments>> GetAllDocuments(string contractNumber)
        {
            // Equality here is ordinal and case-sensitive, so a number with different letter case
            // or extra spaces matches nothing.
            return (await GetDummyDocs()).Where(d => d.ContractNumber == contractNumber).ToList();
        }

        public Task<IEnumerable<ContractDocuments>> GetSubmittedDocuments(string contractNumber)
        {
            throw new System.NotImplementedException();
        }

        public Task<IEnumerable<ContractDocuments>> GetLackingDocuments(string contractNumber)
        {
            throw new System.NotImplementedException();
        }
    }
}

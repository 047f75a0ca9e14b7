/*
 * Serves document-type lookups from a fixed in-memory table. GetDocumentTypes builds that table
 * fresh on every call, with one row for each pairing of a document code and an allocation code, so
 * a code appears once for each allocation it belongs to. GetTypesAsync collapses those rows into
 * one entry per code and name. GetTypesByAllocationAsync keeps the full rows for a single
 * allocation. Both return already-completed tasks that wrap LINQ queries, and those queries run
 * only when the caller enumerates the result.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockDocumentService : IDocumentService
    {
        /// <summary>
        /// Returns the eleven distinct codes in the order each first appears in the table, DRPAF
        /// first and DRPOP last. Each enumeration of the result regroups the list and creates new
        /// DocumentType objects.
        /// </summary>
        public Task<IEnumerable<DocumentType>> GetTypesAsync()
        {
            // Grouping on both Code and Name means two rows that share a code but differ in name
            // would give two entries. In the current table every code has a single name, so the
            // key behaves like the code alone.
            var result = GetDocumentTypes()
                            .GroupBy(dt => new
                            {
                                dt.Code,
                                dt.Name
                            })
                            .Select(dt =>
                            {
                                // Only Code and Name are copied, so IsRequired and AllocationCode
                                // keep their default values here. Callers that need to know
                                // whether a document is required must use the per-allocation
                                // lookup.
                                var d = new DocumentType
                                {
                                    Code = dt.Key.Code,
                                    Name = dt.Key.Name
                                };


                                return d;
                            });


            // Task.FromResult hands back a completed task, so awaiting it never yields. The
            // grouping itself still runs later, when the sequence is enumerated.
            return Task.FromResult(result);
        }

        /// <summary>
        /// Matching uses string equality, which is exact and case-sensitive. "0000000080" returns
        /// the four rows DRPAF, DRIDN, DRINS and DRPOP, while "0000000079" returns nine rows. An
        /// unknown or null code returns an empty sequence, not null.
        /// </summary>
        public Task<IEnumerable<DocumentType>> GetTypesByAllocationAsync(string allocationCode)
        {
            // Rows keep their IsRequired flag, so the result shows which documents are mandatory
            // for that allocation. For example, DRPAF, DRIDN and DRPOP are required under
            // "0000000113", while DRINS is not.
            var result = GetDocumentTypes()
                            .Where(dt => dt.AllocationCode == allocationCode);


            return Task.FromResult(result);
        }


        /// <summary>
        /// A new list is built on every call, so changes a caller makes to the returned objects do
        /// not carry into later calls. Allocations "0000000079" and "0000000081" carry the same
        /// nine codes, and "0000000080" and "0000000113" carry the same four. Adding a document to
        /// an allocation means adding one more row with that allocation code.
        /// </summary>
        private IEnumerable<DocumentType> GetDocumentTypes()
        {
            var result = new List<DocumentType>();

            result.Add(new DocumentType
            {
                Code = "DRPAF",
                Name = "Purchase Application Form (PAF)",
                IsRequired = true,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPAF",
                Name = "Purchase Application Form (PAF)",
                IsRequired = true,
                AllocationCode = "0000000080"
            });

            result.Add(new DocumentType
            {
                Code = "DRPAF",
                Name = "Purchase Application Form (PAF)",
                IsRequired = true,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRPAF",
                Name = "Purchase Application Form (PAF)",
                IsRequired = true,
                AllocationCode = "0000000113"
            });

            result.Add(new DocumentType
            {
                Code = "DRPOI",
                Name = "Proof of Identity (ID)",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPOI",
                Name = "Proof of Identity (ID)",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRPRF",
                Name = "Provisional Reservation Form (PRF) - Project under Pre-selling",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPRF",
                Name = "Provisional Reservation Form (PRF) - Project under Pre-selling",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            // Valid ID is required only under "0000000080" and "0000000113", which are the
            // allocations that do not list Proof of Identity.
            result.Add(new DocumentType
            {
                Code = "DRIDN",
                Name = "Valid ID",
                IsRequired = true,
                AllocationCode = "0000000080"
            });

            result.Add(new DocumentType
            {
                Code = "DRIDN",
                Name = "Valid ID",
                IsRequired = true,
                AllocationCode = "0000000113"
            });

            result.Add(new DocumentType
            {
                Code = "DR078",
                Name = "Purchase Application Form for Buyer",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DR078",
                Name = "Purchase Application Form for Buyer",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRPCO",
                Name = "Purchase Application Form for Co-Owner",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPCO",
                Name = "Purchase Application Form for Co-Owner",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRPAI",
                Name = "Purchase Application Form for Attorney-in-fact",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPAI",
                Name = "Purchase Application Form for Attorney-in-fact",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRPCB",
                Name = "Purchase Application Form for Co-Borrower",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRPCB",
                Name = "Purchase Application Form for Co-Borrower",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DR100",
                Name = "Other Requirement",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DR100",
                Name = "Other Requirement",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            // DRINS is the only optional code listed under all four allocations.
            result.Add(new DocumentType
            {
                Code = "DRINS",
                Name = "TROO Insurance Application Form",
                IsRequired = false,
                AllocationCode = "0000000079"
            });

            result.Add(new DocumentType
            {
                Code = "DRINS",
                Name = "TROO Insurance Application Form",
                IsRequired = false,
                AllocationCode = "0000000080"
            });

            result.Add(new DocumentType
            {
                Code = "DRINS",
                Name = "TROO Insurance Application Form",
                IsRequired = false,
                AllocationCode = "0000000081"
            });

            result.Add(new DocumentType
            {
                Code = "DRINS",
                Name = "TROO Insurance Application Form",
                IsRequired = false,
                AllocationCode = "0000000113"
            });

            // Proof of Payment is required, and like Valid ID it appears only under "0000000080"
            // and "0000000113".
            result.Add(new DocumentType
            {
                Code = "DRPOP",
                Name = "Proof of Payment",
                IsRequired = true,
                AllocationCode = "0000000080"
            });

            result.Add(new DocumentType
            {
                Code = "DRPOP",
                Name = "Proof of Payment",
                IsRequired = true,
                AllocationCode = "0000000113"
            });


            return result;
        }
    }
}

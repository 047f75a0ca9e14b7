/*
 * Serves a fixed in-memory set of contract turnover fees so that code depending on
 * ITurnoverFeeService can run without a real data source. The public lookup awaits the private
 * builder for a freshly created list and then filters it by contract number. The class has no
 * fields, so calls share no state, and no call order or setup is needed before a lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// Test double for ITurnoverFeeService backed by a fixed list of fees grouped by contract
    /// number.
    /// </summary>
    public class MockTurnoverFeeService : ITurnoverFeeService
    {
        /// <summary>
        /// Matching is exact and case-sensitive. An unknown or null contract number yields an empty
        /// list, never null.
        /// </summary>
        public async Task<IEnumerable<ContractTurnoverFee>> GetTurnoverFeeById(string contractNumber)
        {
            // The full list is rebuilt on every call, so changes made to returned items do not
            // carry over to later calls.
            var turnoverFees = await GetDummyTurnoverFees();

            // Where keeps the builder's declaration order. For example, "10000000-0010-0000-73736"
            // returns Fire Extinguisher Fee, Turnover Fee Kit, One-Time Membership Fee and Utility
            // Fee in that sequence. ToList runs the filter once, before the task completes, so
            // enumerating the result again does not re-run the predicate. The string == operator
            // compares character by character, so a number with a trailing space or any other
            // changed character, such as "10000000-0010-0000-73734", matches none of the six
            // contracts.
            return turnoverFees.Where(t => t.ContractNumber == contractNumber).ToList();
        }

        /// <summary>
        /// Four entries each for contracts ending 73735 through 73739, and two for 73740.
        /// </summary>
        private async Task<IEnumerable<ContractTurnoverFee>> GetDummyTurnoverFees()
        {
            // Task.Run builds the list on a thread-pool thread, so the caller actually yields,
            // unlike with Task.FromResult.
            return await Task.Run(() => new List<ContractTurnoverFee>
            {
                new ContractTurnoverFee
                {
                    // Entries without an Amount keep the property's default value. Totals for
                    // 73735 and 73736 therefore count 2000 only for the fees that set it, for
                    // example 3 × 2000 = 6000 for 73735.
                    ContractNumber = "10000000-0010-0000-73735",
                    Details = "Fire Extinguisher Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73735",
                    Details = "Meralco Service Deposit Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73735",
                    Details = "Turnover Fee Kit",
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73735",
                    Details = "Utility Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73736",
                    Details = "Fire Extinguisher Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73736",
                    Details = "Turnover Fee Kit",
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73736",
                    Details = "One-Time Membership Fee",
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73736",
                    Details = "Utility Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73737",
                    Details = "Fire Extinguisher Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73737",
                    Details = "Turnover Fee Kit",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73737",
                    Details = "One-Time Membership Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73737",
                    Details = "Utility Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73738",
                    Details = "Fire Extinguisher Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73738",
                    Details = "Turnover Fee Kit",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73738",
                    Details = "One-Time Membership Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73738",
                    Details = "Utility Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73739",
                    Details = "Fire Extinguisher Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73739",
                    Details = "Parking Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73739",
                    Details = "One-Time Membership Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73739",
                    Details = "Utility Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73740",
                    Details = "One-Time Membership Fee",
                    Amount = 2000
                },
                new ContractTurnoverFee
                {
                    ContractNumber = "10000000-0010-0000-73740",
                    Details = "Utility Fee",
                    Amount = 2000
                },
            });
        }
    }
}

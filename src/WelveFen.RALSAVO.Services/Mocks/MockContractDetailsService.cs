/*
 * Resolves a contract number to its ContractInfo by scanning a small fixed list of six records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockContractDetailsService : IContractDetailsService
    {
        /// <summary>
        /// Builds a new list on every call, so changes a caller makes to a returned ContractInfo do
        /// not carry over to later lookups.
        /// </summary>
        IEnumerable<ContractInfo> DummyData()
        {
            return new List<ContractInfo>
            {
                new ContractInfo { ContractNumber = "10000000-0010-0000-73735" },
                new ContractInfo { ContractNumber = "10000000-0010-0000-73736" },
                new ContractInfo { ContractNumber = "10000000-0010-0000-73737" },
                new ContractInfo { ContractNumber = "10000000-0010-0000-73738" },
                new ContractInfo { ContractNumber = "10000000-0010-0000-73739" },
                new ContractInfo { ContractNumber = "10000000-0010-0000-73740" }
                
            };
        }

        public async Task<ContractInfo> GetContractInfos(string contractNumber)
        {
            try
            {
                // Matching is exact and case-sensitive, and an unknown or null number returns null
                // instead of throwing. Task.Run moves the scan onto a thread-pool thread.
                return await Task.Run(() => DummyData().Where(i => i.ContractNumber == contractNumber).FirstOrDefault());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

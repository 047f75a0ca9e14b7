/*
 * Serves canned receipt data through the payment summary interface, so callers can run without a
 * real payment source. GetPaymentSummaryAsync is the only public path to the data. It awaits the
 * private builder, which constructs the list inside a thread-pool task. No state is kept between
 * calls, so a caller can change a returned list without affecting later results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// Returns the same five sample receipts for any contract. The requested contract number is not
    /// used.
    /// </summary>
    public class MockPaymentSummaryService : IPaymentSummaryService
    {
        /// <summary>
        /// A new list is built on each call. ORDate and TransactionDate take the current time at
        /// build. ORNumber (1231241 to 1231245) is the only field that differs between receipts.
        /// </summary>
        private async Task<IEnumerable<ContractPaymentSummary>> GetDummyPaymentSummaries()
        {
            // Task.Run moves the build onto a thread-pool thread. Because the result is awaited,
            // any exception thrown while building reaches the caller of GetPaymentSummaryAsync.
            return await Task.Run(() =>
            {
                // Every receipt uses this amount. Summed over five receipts it gives 5 × 123456 =
                // 617280.
                var orAmount = 123456;
                // DateTime.Now is read separately for each field, so ORDate and TransactionDate
                // can differ by a few ticks within one receipt and across receipts. Tests should
                // not compare them for equality.
                return new List<ContractPaymentSummary>
                {
                    new ContractPaymentSummary
                    {
                        // Every item carries ContractNumber "0" whatever contract was requested.
                        ContractNumber = "0",
                        ORAmount = orAmount,
                        ORDate = DateTime.Now,
                        ORNumber = "1231241",
                        PaymentForm = "CASH",
                        PaymentStatus = "Successful",
                        TransactionDate = DateTime.Now
                    },
                    new ContractPaymentSummary
                    {
                        ContractNumber = "0",
                        ORAmount = orAmount,
                        ORDate = DateTime.Now,
                        ORNumber = "1231242",
                        PaymentForm = "CASH",
                        PaymentStatus = "Successful",
                        TransactionDate = DateTime.Now
                    },
                    new ContractPaymentSummary
                    {
                        ContractNumber = "0",
                        ORAmount = orAmount,
                        ORDate = DateTime.Now,
                        ORNumber = "1231243",
                        PaymentForm = "CASH",
                        PaymentStatus = "Successful",
                        TransactionDate = DateTime.Now
                    },
                    new ContractPaymentSummary
                    {
                        ContractNumber = "0",
                        ORAmount = orAmount,
                        ORDate = DateTime.Now,
                        ORNumber = "1231244",
                        PaymentForm = "CASH",
                        PaymentStatus = "Successful",
                        TransactionDate = DateTime.Now
                    },
                    new ContractPaymentSummary
                    {
                        ContractNumber = "0",
                        ORAmount = orAmount,
                        ORDate = DateTime.Now,
                        ORNumber = "1231245",
                        PaymentForm = "CASH",
                        PaymentStatus = "Successful",
                        TransactionDate = DateTime.Now
                    },
                };
            });
        }

        /// <summary>
        /// The contractNumber argument is ignored, so any value, including null or empty, yields
        /// the same five receipts with ORNumber ascending from 1231241 to 1231245.
        /// </summary>
        public async Task<IEnumerable<ContractPaymentSummary>> GetPaymentSummaryAsync(string contractNumber)
        {
            // Each call awaits a fresh build, so two calls never share list or receipt instances.
            return await GetDummyPaymentSummaries();
        }

        public string GetDownloadLink(string contractNumber)
        {
            throw new NotImplementedException();
        }
    }
}

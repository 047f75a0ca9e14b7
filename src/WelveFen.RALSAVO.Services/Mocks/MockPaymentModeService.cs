/*
 * Returns four fixed payment modes, ONLINE, BILLS, REMITTANCE and OTC, in that order, from a new
 * list on each call wrapped in an already completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockPaymentModeService : IPaymentModeService
    {
        public Task<IEnumerable<PaymentMode>> GetAsync()
        {
            // The cast is needed because Task.FromResult would otherwise infer
            // Task<List<PaymentMode>>, which does not convert to the declared return type.
            return Task.FromResult((IEnumerable<PaymentMode>) new List<PaymentMode>()
            {
                new PaymentMode
                {
                    Code = "ONLINE",
                    Name = "Online Payment"
                },
                new PaymentMode
                {
                    Code = "BILLS",
                    Name = "Bills Payment"
                },
                new PaymentMode
                {
                    Code = "REMITTANCE",
                    Name = "Remittance to Northwind savings account"
                },
                new PaymentMode
                {
                    Code = "OTC",
                    Name = "Over the Counter"
                },
            });
        }
    }
}

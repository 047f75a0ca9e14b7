// Stand-in for the RALSAVO main API's property side: a buyer's properties and, per contract, the
// contract terms, documents, dues, payments, post-dated checks and turnover fees, plus the
// statement downloads (CSV files built from the same rows).
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;

namespace RalsavoBackend
{
    public static class PropertyRoutes
    {
        public static void MapProperties(this WebApplication app, Store store)
        {
            var data = store.Data;

            app.MapGet("/api/v1/Property", (HttpRequest request) =>
            {
                var username = Api.Query(request, "Username");
                if (store.FindByUsername(username) == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for username {username}.");
                var owned = data.Properties.Where(p => Api.Same(p.Username, username));
                return Api.Ok(Api.Page(owned, Api.QueryInt(request, "PageNumber", 1), Api.QueryInt(request, "PageSize", 10))
                    .Select(p => PropertyRow(request, p)));
            });

            app.MapGet("/api/v1/Property/{contractNumber}/contractdetails", (string contractNumber) =>
                WithProperty(store, contractNumber, p =>
                {
                    var owner = store.FindByUsername(p.Username);
                    var info = (JsonObject)(p.Contract?.DeepClone() ?? new JsonObject());
                    info["customerNumber"] = owner?.CustomerNumber;
                    info["fullName"] = owner?.CustomerName;
                    info["contractNumber"] = p.ContractNumber;
                    return info;
                }));

            app.MapGet("/api/v1/Property/{contractNumber}/documents", (string contractNumber) =>
                WithProperty(store, contractNumber, p => p.Documents.Select(d => new
                {
                    contractNumber = p.ContractNumber, documents = d.Documents, dateSubmitted = d.DateSubmitted, validityDate = d.ValidityDate
                })));

            app.MapGet("/api/v1/Property/{contractNumber}/paymentdue", (string contractNumber) =>
                WithProperty(store, contractNumber, p => p.Dues.OrderBy(d => d.DueDate).Select(d => new
                {
                    contractNumber = p.ContractNumber, dueDate = d.DueDate, amount = d.Amount, totalAmount = d.TotalAmount,
                    delinquent = d.Delinquent, lpc = d.LPC, lpcPctRate = d.LPCPctRate, insurance = d.Insurance, dateUploaded = p.DateUploaded
                })));

            app.MapGet("/api/v1/Property/{contractNumber}/paymentsummary", (string contractNumber) =>
                WithProperty(store, contractNumber, p => p.Payments.OrderByDescending(x => x.TransactionDate).Select(x => new
                {
                    contractNumber = p.ContractNumber, paymentForm = x.PaymentForm, orNumber = x.ORNumber, orAmount = x.ORAmount,
                    orDate = x.ORDate, transactionDate = x.TransactionDate, paymentStatus = x.PaymentStatus, dateUploaded = p.DateUploaded
                })));

            app.MapGet("/api/v1/Property/{contractNumber}/payment/pdc", (string contractNumber) =>
                WithProperty(store, contractNumber, p => p.Pdcs.OrderBy(c => c.CheckDate).Select(c => new
                {
                    contractNumber = p.ContractNumber, checkDate = c.CheckDate, checkNumber = c.CheckNumber, bankName = c.BankName,
                    bankBranch = c.BankBranch, ackReceiptNo = c.AckReceiptNo, amount = c.Amount, checkStatus = c.CheckStatus,
                    dateUploaded = p.DateUploaded, checkStatusGroup = store.GroupOfCheckStatus(c.CheckStatus)
                })));

            app.MapGet("/api/v1/Property/{contractNumber}/payment/pdc/summary", (string contractNumber) =>
                WithProperty(store, contractNumber, p => data.CheckStatusGroups.Select(g => new
                {
                    contractNumber = p.ContractNumber,
                    checkStatusGroup = g.Group,
                    checkCount = p.Pdcs.Count(c => store.GroupOfCheckStatus(c.CheckStatus) == g.Group)
                })));

            app.MapGet("/api/v1/Property/{contractNumber}/turnoverfee", (string contractNumber) =>
                WithProperty(store, contractNumber, p => p.TurnoverFees.Select(f => new
                {
                    contractNumber = p.ContractNumber, details = f.Details, amount = f.Amount
                })));

            app.MapGet("/api/v1/CheckStatusGroup", () => Api.Ok(data.CheckStatusGroups.Select(g => g.Group)));

            app.MapGet("/downloads/paymentsummary/{contractNumber}", (string contractNumber) =>
                Download(store, contractNumber, "PaymentSummary",
                    "ContractNumber,PaymentForm,ORNumber,ORAmount,ORDate,TransactionDate,PaymentStatus",
                    p => p.Payments.OrderBy(x => x.TransactionDate).Select(x => Csv(p.ContractNumber, x.PaymentForm, x.ORNumber, x.ORAmount, x.ORDate, x.TransactionDate, x.PaymentStatus))));

            app.MapGet("/downloads/PaymentOutstandingBalance/{contractNumber}", (string contractNumber) =>
                Download(store, contractNumber, "OutstandingBalance",
                    "ContractNumber,DueDate,Amount,LPC,LPCPctRate,Insurance,TotalAmount,DaysDelinquent",
                    p => p.Dues.OrderBy(d => d.DueDate).Select(d => Csv(p.ContractNumber, d.DueDate, d.Amount, d.LPC, d.LPCPctRate, d.Insurance, d.TotalAmount, d.Delinquent))
                        .Append(Csv("TOTAL", "", p.Dues.Sum(d => d.Amount), p.Dues.Sum(d => d.LPC ?? 0), "", p.Dues.Sum(d => d.Insurance ?? 0), p.Dues.Sum(d => d.TotalAmount), ""))));

            app.MapGet("/downloads/PaymentPDC/{contractNumber}", (string contractNumber) =>
                Download(store, contractNumber, "PostDatedChecks",
                    "ContractNumber,CheckDate,CheckNumber,BankName,BankBranch,AckReceiptNo,Amount,CheckStatus,CheckStatusGroup",
                    p => p.Pdcs.OrderBy(c => c.CheckDate).Select(c => Csv(p.ContractNumber, c.CheckDate, c.CheckNumber, c.BankName, c.BankBranch, c.AckReceiptNo, c.Amount, c.CheckStatus, store.GroupOfCheckStatus(c.CheckStatus)))));
        }

        /// <summary>BuyerPropertyModel; the statuses that follow from the contract's rows are computed here.</summary>
        private static object PropertyRow(HttpRequest request, Property p)
        {
            var unit = (JsonObject)(p.Unit?.DeepClone() ?? new JsonObject());
            unit["contractNumber"] = p.ContractNumber;
            unit["dateUploaded"] = p.DateUploaded;
            var closed = p.AccountStatus == Store.AccountClosed;
            var daysLate = p.Dues.Select(d => d.Delinquent ?? 0).DefaultIfEmpty(0).Max();
            return new
            {
                code = p.Code,
                name = p.Name,
                contractUnits = unit,
                unitName = p.UnitName,
                contractNumber = p.ContractNumber,
                accountStatus = p.AccountStatus,
                requiredDocuments = p.Documents.Any(d => d.DateSubmitted == null) ? "You Have Lacking Requirements" : "Complete",
                turnoverStatus = p.TurnoverStatus,
                constructionStatus = p.ConstructionStatus,
                lastPayment = p.Payments.Where(x => x.PaymentStatus == "Successful").Max(x => x.TransactionDate),
                nextDuePayment = closed ? null : p.Dues.Select(d => (DateTime?)d.DueDate).Min(),
                imageUrl = Store.ImageUrl(request, p.Image),
                delinquencyStatus = closed ? "Closed" : daysLate > 0 ? $"{daysLate} days past due" : "Updated",
                isAccountClosed = closed,
                isNotQualifiedForTurnover = p.TurnoverStatus == Store.NotQualifiedForTurnover,
                contractNumberFormatted = p.ContractNumber.Length >= 13 ? p.ContractNumber.Substring(p.ContractNumber.Length - 13) : p.ContractNumber
            };
        }

        private static IResult WithProperty(Store store, string contractNumber, Func<Property, object> answer)
        {
            var property = store.FindProperty(contractNumber);
            return property == null
                ? Api.Fail(StatusCodes.Status404NotFound, $"Contract {contractNumber} not found.")
                : Api.Ok(answer(property));
        }

        private static IResult Download(Store store, string contractNumber, string name, string header, Func<Property, IEnumerable<string>> rows)
        {
            var property = store.FindProperty(contractNumber);
            if (property == null)
                return Results.Text($"Contract {contractNumber} not found.", "text/plain", statusCode: StatusCodes.Status404NotFound);
            var text = new StringBuilder().AppendLine(header);
            foreach (var row in rows(property))
                text.AppendLine(row);
            return Results.File(Encoding.UTF8.GetBytes(text.ToString()), "text/csv", $"{name}-{property.ContractNumber}.csv");
        }

        private static string Csv(params object[] values) => string.Join(",", values.Select(v =>
        {
            var text = v switch
            {
                null => "",
                DateTime d => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                _ => v.ToString()
            };
            return text.Contains(',') || text.Contains('"') ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }));
    }
}

/*
 * Backs a payment summary screen that shows the selected unit name and a list of payment rows
 * built in the constructor from literal values; no service is asked for them. Every field of a row
 * is a preformatted string, so amounts, balances and dates are shown as written and are never
 * parsed or summed. Rows appear in the order they are added and are not sorted by any date.
 */
using Prism.Commands;
using Prism.Navigation;
using WelveFen.RALSAVO.ViewServices;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.ObjectModel;

namespace WelveFen.RALSAVO.ViewModels
{
    public class PaymentHowsYourPaymentsPageViewModel : BaseViewModel
    {
        IInventoryUnitService _unitService;
        private string _unitName;

        ObservableCollection<PaymentDetails> _paymentDetails;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public ObservableCollection<PaymentDetails> PaymentDetails
        {
            get { return _paymentDetails; }
            set { SetProperty(ref _paymentDetails, value); }
        }

        public PaymentHowsYourPaymentsPageViewModel(
            INavigationService navigationService,
            IInventoryUnitService unitService,
            IFinancingSchemeService finSchemeService) : base(navigationService)
        {
            Title = "Payment Summary";
            _unitService = unitService;
            // Copied once from the unit service; the payment rows below do not depend on it.
            UnitName = _unitService.SelectedUnit;

            // The collection is assigned to the property first and the rows are then added to that
            // same instance, so only one property change is raised for PaymentDetails.
            PaymentDetails = new ObservableCollection<PaymentDetails>();

            // First row. RunningBalance is not derived from ORAmount: from this row to the next it
            // falls by 24,875.00 (2,607,500.00 to 2,582,625.00), while ORAmount is 4,779.00.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1359338",
                ORAmount = "4,779.00",
                ORDate = "05/28/2012",
                TransactionDate = "05/28/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Reservation",
                RunningBalance = "2,607,500.00",
                AmountDue = "20,000"
            });
            // Every row carries the same DueDate value and the same AmountDue "20,000", so neither
            // field tells the rows apart.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1372855",
                ORAmount = "4,779.00",
                ORDate = "06/28/2012",
                TransactionDate = "06/28/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "1st Downpayment",
                RunningBalance = "2,582,625.00",
                AmountDue = "20,000"
            });

            // PaymentStatus is "Unsuccessful", yet the balance still falls by 24,875.00
            // (2,582,625.00 to 2,557,750.00), so the running balance text does not depend on the
            // status.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1440689",
                ORAmount = "6,647.19",
                ORDate = "09/21/2012",
                TransactionDate = "09/21/2012",
                PaymentStatus = "Unsuccessful",
                DueDate = "05/28/2012",
                PaymentType = "2nd Downpayment",
                RunningBalance = "2,557,750.00",
                AmountDue = "20,000"
            });

            // Here TransactionDate is later than ORDate, so the two date fields can differ and are
            // shown as given.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1421996",
                ORAmount = "6,647.19",
                ORDate = "10/23/2012",
                TransactionDate = "11/09/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "3rd Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });

            // From here on, every row keeps RunningBalance at 2,532,875.00, so the balance column
            // stops changing even as payments continue.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1421996",
                ORAmount = "6,647.19",
                ORDate = "10/23/2012",
                TransactionDate = "11/09/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "4th Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });

            // Same ORNumber "1421996" as the two rows above; ORNumber is not unique across the
            // list, so it cannot serve as a row key.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1421996",
                ORAmount = "6,647.19",
                ORDate = "10/23/2012",
                TransactionDate = "11/09/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "5th Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });


            // Identical in every field to the row above; ObservableCollection accepts equal items,
            // so both appear as separate rows.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1421996",
                ORAmount = "6,647.19",
                ORDate = "10/23/2012",
                TransactionDate = "11/09/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "5th Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // Here TransactionDate is earlier than ORDate, unlike the rows above, and PaymentType
            // ends in a tab character, so it does not equal the plain "5th Downpayment" text in an
            // exact comparison.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CASH",
                ORNumber = "1440967",
                ORAmount = "6,846.60",
                ORDate = "11/09/2012",
                TransactionDate = "10/29/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "5th Downpayment\t",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1477012",
                ORAmount = "6,647.19",
                ORDate = "10/29/2012",
                TransactionDate = "10/29/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "5th Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // PaymentForm here is "CASH" followed by a tab, which does not equal the "CASH" used
            // in other rows.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CASH\t",
                ORNumber = "1417926",
                ORAmount = "12,323.00",
                ORDate = "12/03/2012",
                TransactionDate = "12/03/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Full Downpayment",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // Reuses the ORNumber, amount and dates of the third row under a different
            // PaymentType, and is again marked "Unsuccessful".
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1440689",
                ORAmount = "6,647.19",
                ORDate = "09/21/2012",
                TransactionDate = "09/21/2012",
                PaymentStatus = "Unsuccessful",
                DueDate = "05/28/2012",
                PaymentType = "Insurance - MRI",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // PaymentType values such as this one are free text; nothing in this class checks them
            // against a fixed set.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1421996",
                ORAmount = "6,647.19",
                ORDate = "10/23/2012",
                TransactionDate = "11/09/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Late Payment Charges",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // Matches the earlier CASH row with ORNumber "1440967" in every field except
            // PaymentType.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CASH",
                ORNumber = "1440967",
                ORAmount = "6,846.60",
                ORDate = "11/09/2012",
                TransactionDate = "10/29/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Interest",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // Matches the earlier CHECK row with ORNumber "1477012" except for PaymentType.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CHECK",
                ORNumber = "1477012",
                ORAmount = "6,647.19",
                ORDate = "10/29/2012",
                TransactionDate = "10/29/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Principal",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
            // Last row: ORAmount is "0.00" with PaymentStatus "Successful", so a zero amount is
            // listed like any other payment.
            PaymentDetails.Add(new PaymentDetails()
            {
                PaymentForm = "CASH\t",
                ORNumber = "1417926",
                ORAmount = "0.00",
                ORDate = "12/03/2012",
                TransactionDate = "12/03/2012",
                PaymentStatus = "Successful",
                DueDate = "05/28/2012",
                PaymentType = "Principal",
                RunningBalance = "2,532,875.00",
                AmountDue = "20,000"
            });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
    }
}

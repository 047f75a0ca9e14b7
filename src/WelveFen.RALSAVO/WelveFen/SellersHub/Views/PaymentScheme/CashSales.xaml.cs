/*
 * Code-behind for a Xamarin.Forms page whose content is defined in XAML.
 */
namespace WelveFen.SellersHub.Views.PaymentScheme;

using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

public partial class CashSales : ContentPage
{
  public CashSales ()
    {
        // Must run first so the XAML-defined controls exist before use.
        InitializeComponent ();
	}
}

/*
 * Backs a ViewCell whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class NameDescriptionView : ViewCell
  {
    public NameDescriptionView()
    {
      // Loads that layout; named children exist only after this runs.
      InitializeComponent();
    }
  }
}

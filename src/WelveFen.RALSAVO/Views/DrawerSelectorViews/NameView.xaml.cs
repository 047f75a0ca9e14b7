/*
 * A ViewCell built from its compiled XAML, like the one above.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class NameView : ViewCell
  {
    public NameView()
    {
      // Creates the cell's XAML-defined content.
      InitializeComponent();
    }
  }
}

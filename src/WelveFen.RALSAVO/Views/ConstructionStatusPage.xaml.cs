/*
 * Shows a compiled XAML page; a tap gesture pops it off the navigation stack, returning to the
 * previous page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ConstructionStatusPage : ContentPage {
        public ConstructionStatusPage () {
            InitializeComponent ();
        }

        /// <summary>
        /// async void fits the event handler signature, so no caller can observe a failure of the
        /// awaited pop.
        /// </summary>
        async void TapGestureRecognizer_Tapped (object sender, EventArgs e) {
            await Navigation.PopAsync ();
        }
    }
}

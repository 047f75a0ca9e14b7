/*
 * Six single-character entry fields, step1 to step6, form a chain for typing a one-time code.
 * Typing one character into a field enables and focuses the next field, and emptying a field sends
 * focus back to the previous one. The EntryBackspaceEventHandler methods also move focus back and
 * clear the earlier field. Only step1 is usable at start, and the enabled flags are only ever
 * switched on after that.
 */
using WelveFen.RALSAVO.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System;
using System.Linq.Expressions;
using Xamarin.Forms.PlatformConfiguration;

namespace WelveFen.RALSAVO.Views
{
    //An events for controls of OTP
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OTPValidationPage : ContentPage
    {
        /// <summary>
        /// Focuses step1 so input starts at the first field.
        /// </summary>
        public OTPValidationPage()
        {
            InitializeComponent();

            step1.Focus();

            // Disabling the later fields keeps the user from tapping ahead. Each field is enabled
            // only when the field before it gets a character or is completed. Nothing sets a field
            // back to disabled, so it stays usable once reached.
            step2.IsEnabled = false;
            step3.IsEnabled = false;
            step4.IsEnabled = false;
            step5.IsEnabled = false;
            step6.IsEnabled = false;
        }

        #region OTP-EntryControl
        /// <summary>
        /// Advances only when the new text is exactly one character. Longer text, such as a pasted
        /// "12", does not move focus. There is no branch for empty text because no field comes
        /// before step1.
        /// </summary>
        private void step1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 1)
            {
                // The enable-and-focus step is queued on the main thread, so it runs after this
                // handler rather than inside it.
                Device.BeginInvokeOnMainThread(() => 
                {
                    step2.IsEnabled = true;
                    step2.Focus();
                });
            }
        }
        /// <summary>
        /// Pressing Completed advances the same way as typing, even when step1 is still empty.
        /// </summary>
        private void step1_Completed(object sender, EventArgs e)
        {

            Device.BeginInvokeOnMainThread(() =>
            {
                step2.IsEnabled = true;
                step2.Focus();
            });
        }

        /// <summary>
        /// Each middle field follows the same pattern. One character moves forward, and empty text
        /// moves back to the previous field.
        /// </summary>
        private void step2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 1)
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    step3.IsEnabled = true;
                    step3.Focus();
                });
            }
            else if (e.NewTextValue.Length == 0)
            {
                // Here focus moves back straight away, not through BeginInvokeOnMainThread as the
                // forward move does.
                step1.Focus();
                step1.IsEnabled = true;
            }
        }
        private void step2_Completed(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                step3.IsEnabled = true;
                step3.Focus();
            });
        }

        private void step3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 1)
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    step4.IsEnabled = true;
                    step4.Focus();
                });
            }
            else if (e.NewTextValue.Length == 0)
            {
                step2.Focus();
                step2.IsEnabled = true;
            }
        }
        private void step3_Completed(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                step4.IsEnabled = true;
                step4.Focus();
            });
        }

        private void step4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 1)
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    step5.IsEnabled = true;
                    step5.Focus();
                });
            }
            else if (e.NewTextValue.Length == 0)
            {
                step3.Focus();
                step3.IsEnabled = true;
            }
        }
        private void step4_Completed(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                step5.IsEnabled = true;
                step5.Focus();
            });
        }

        private void step5_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 1)
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    step6.IsEnabled = true;
                    step6.Focus();
                });
            }
            else if (e.NewTextValue.Length == 0)
            {
                step4.Focus();
                step4.IsEnabled = true;
            }
        }
        private void step5_Completed(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                step6.IsEnabled = true;
                step6.Focus();
            });
        }

        /// <summary>
        /// As the last field, step6 has no forward move. Emptying it queues a return to step5 on
        /// the main thread.
        /// </summary>
        private void step6_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length == 0)
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    step5.Focus();
                    step5.IsEnabled = true;
                });
              
            }
        }
        private void step6_Completed(object sender, EventArgs e)
        {

        }
        #endregion
        #region OTP-BackspaceEntryControl
        /// <summary>
        /// Handler N focuses field N-1 and clears it. Clearing text that was present raises that
        /// field's TextChanged with length zero, which can move focus one field further back. For
        /// example, handler 3 focuses step2 and clears it, and if step2 held a digit,
        /// step2_TextChanged then focuses step1.
        /// </summary>
        public void EntryBackspaceEventHandler2(object sender, EventArgs e)
        {
            step1.Focus();
            step1.Text = string.Empty;
        }

        public void EntryBackspaceEventHandler3(object sender, EventArgs e)
        {
            step2.Focus();
            step2.Text = string.Empty;
        }

        public void EntryBackspaceEventHandler4(object sender, EventArgs e)
        {
            step3.Focus();
            step3.Text = string.Empty;
        }

        public void EntryBackspaceEventHandler5(object sender, EventArgs e)
        {
            step4.Focus();
            step4.Text = string.Empty;
        }

        public void EntryBackspaceEventHandler6(object sender, EventArgs e)
        {
            step5.Focus();
            step5.Text = string.Empty;
        }
        #endregion
    }
}

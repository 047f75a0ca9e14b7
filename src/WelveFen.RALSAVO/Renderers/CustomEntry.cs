/*
 * Extends the Xamarin.Forms Entry with a backspace event that other code raises by calling
 * OnBackspacePressed.
 */
using System;
using Xamarin.Forms;
namespace WelveFen.RALSAVO.Renderers
{
    public class CustomEntry : Entry
    {
        public delegate void BackspaceEventHandler(object sender, EventArgs e);

        public event BackspaceEventHandler OnBackspace;

        public CustomEntry()
        {

        }

        /// <summary>
        /// Interface method for Entry Renderer:
        /// Fires the Backspace Event
        /// </summary>
        public void OnBackspacePressed()
        {
            if (OnBackspace != null)
            {
                // Subscribers get null as both sender and arguments.
                OnBackspace(null, null);
            }
        }
    }
}

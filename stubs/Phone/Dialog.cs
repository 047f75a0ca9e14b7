// Stand-in for the phone's alert windows: what Page.DisplayAlert sends through MessagingCenter,
// printed and answered by the phone.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Phone
{
    public sealed class Dialog
    {
        readonly AlertArguments _alert;

        internal Dialog(AlertArguments alert)
        {
            _alert = alert;
            Title = alert.Title;
            Message = alert.Message;
            Buttons = new[] { alert.Accept, alert.Cancel }.Where(button => button != null).ToList();
        }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        /// <summary>The button the phone presses: the cancel button, else the accept button.</summary>
        public string DismissButton => _alert.Cancel ?? _alert.Accept;

        public void Dismiss() => _alert.SetResult(DismissButton != null && DismissButton == _alert.Accept);

        public override string ToString()
        {
            string text = "alert: " + Title;
            if (!string.IsNullOrEmpty(Message))
            {
                text += " / " + Message;
            }
            return text + " [" + string.Join("] [", Buttons) + "]";
        }
    }
}

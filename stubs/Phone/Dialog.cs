// Stand-in for the phone's alert and action-sheet windows: what Page.DisplayAlert and
// Page.DisplayActionSheet send through MessagingCenter, printed and answered by the phone.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Phone
{
    public sealed class Dialog
    {
        readonly AlertArguments _alert;
        readonly ActionSheetArguments _sheet;

        internal Dialog(AlertArguments alert)
        {
            _alert = alert;
            Title = alert.Title;
            Message = alert.Message;
            Buttons = new[] { alert.Accept, alert.Cancel }.Where(button => button != null).ToList();
        }

        internal Dialog(ActionSheetArguments sheet)
        {
            _sheet = sheet;
            Title = sheet.Title;
            Buttons = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel })
                .Where(button => button != null).ToList();
        }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        /// <summary>The button the phone presses: the cancel button, else the accept button.</summary>
        public string DismissButton => _alert != null ? _alert.Cancel ?? _alert.Accept : _sheet.Cancel ?? _sheet.Destruction;

        public void Dismiss() => Answer(DismissButton);

        /// <summary>Presses the button with this text.</summary>
        public void Answer(string button)
        {
            if (_alert != null)
            {
                _alert.SetResult(button != null && button == _alert.Accept);
            }
            else
            {
                _sheet.SetResult(button);
            }
        }

        public override string ToString()
        {
            string kind = _alert != null ? "alert" : "action sheet";
            string text = kind + ": " + Title;
            if (!string.IsNullOrEmpty(Message))
            {
                text += " / " + Message;
            }
            return text + " [" + string.Join("] [", Buttons) + "]";
        }
    }
}

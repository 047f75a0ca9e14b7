/*
 * A StackLayout-based control, with its layout declared in XAML and compiled at build time,
 * exposes an account status and service-contact details (phone numbers, schedules and a
 * service-desk email) as bindable properties that a page can bind. Each value is registered once
 * as a static BindableProperty and wrapped by a CLR property that reads and writes the shared
 * value store through GetValue and SetValue. The only logic links two properties: assigning
 * AccountStatus through its CLR setter stores the status and then derives AccountStatusColor from
 * it through Helper.GetAccountStatusColor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.CustomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountClosedDisplayControl : StackLayout
    {
        /// <summary>
        /// Each registration names its CLR wrapper with nameof, so renaming the wrapper keeps the
        /// two in step. The default value is null, and the default binding mode is OneWay, so
        /// values flow from a binding source into the control and are not pushed back.
        /// </summary>
        public static readonly BindableProperty AccountStatusProperty = BindableProperty.Create(nameof(AccountStatus),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        /// <summary>
        /// Holds the color derived from AccountStatus. It can also be bound or assigned directly,
        /// but any later assignment through the AccountStatus setter overwrites it.
        /// </summary>
        public static readonly BindableProperty AccountStatusColorProperty = BindableProperty.Create(nameof(AccountStatusColor),
                                                                                                typeof(Color),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        /// <summary>
        /// This and the other contact properties below have no logic of their own; their wrappers
        /// only store and return the string.
        /// </summary>
        public static readonly BindableProperty WithinMetroPhoneNumberProperty = BindableProperty.Create(nameof(WithinMetroPhoneNumber),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        public static readonly BindableProperty WithinMetroScheduleProperty = BindableProperty.Create(nameof(WithinMetroSchedule),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        public static readonly BindableProperty OutsideMetroPhoneNumberProperty = BindableProperty.Create(nameof(OutsideMetroPhoneNumber),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        public static readonly BindableProperty OutsideMetroScheduleProperty = BindableProperty.Create(nameof(OutsideMetroSchedule),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        public static readonly BindableProperty OutsidePhilippinesScheduleProperty = BindableProperty.Create(nameof(OutsidePhilippinesSchedule),
                                                                                                typeof(string),
                                                                                                typeof(AccountClosedDisplayControl),
                                                                                                null,
                                                                                                BindingMode.OneWay);

        public static readonly BindableProperty ServiceDeskEmailProperty = BindableProperty.Create(nameof(ServiceDeskEmail),
                                                                                                    typeof(string),
                                                                                                    typeof(AccountClosedDisplayControl),
                                                                                                    null,
                                                                                                    BindingMode.OneWay);

        /// <summary>
        /// Parameterless constructor so the control can be created from XAML markup.
        /// </summary>
        public AccountClosedDisplayControl()
        {
            // Builds the child elements declared in the paired XAML file, so it must run before
            // any of those children are used.
            InitializeComponent();
        }

        public string AccountStatus
        {
            get => (string)GetValue(AccountStatusProperty);
            set
            {
                // The status is stored first because the next line reads it back through the
                // getter, and so sees the new value.
                SetValue(AccountStatusProperty, value);
                // The color is recomputed only when this CLR setter runs. A binding that targets
                // AccountStatusProperty writes to the value store through the framework without
                // going through this setter. The cast expects the helper's result to be a Color.
                AccountStatusColor = (Color)Helper.GetAccountStatusColor(AccountStatus);
            }
        }
        /// <summary>
        /// Setting this wrapper directly replaces the derived color until AccountStatus is next
        /// assigned through its setter.
        /// </summary>
        public Color AccountStatusColor
        {
            get => (Color)GetValue(AccountStatusColorProperty);
            set => SetValue(AccountStatusColorProperty, value);
        }

        public string WithinMetroPhoneNumber
        {
            set => SetValue(WithinMetroPhoneNumberProperty, value);
            get => (string)GetValue(WithinMetroPhoneNumberProperty);
        }

        public string WithinMetroSchedule
        {
            set => SetValue(WithinMetroScheduleProperty, value);
            get => (string)GetValue(WithinMetroScheduleProperty);
        }

        public string OutsideMetroPhoneNumber
        {
            set => SetValue(OutsideMetroPhoneNumberProperty, value);
            get => (string)GetValue(OutsideMetroPhoneNumberProperty);
        }

        public string OutsideMetroSchedule
        {
            set => SetValue(OutsideMetroScheduleProperty, value);
            get => (string)GetValue(OutsideMetroScheduleProperty);
        }

        /// <summary>
        /// The name is used as it stands. Like the schedule properties above, it holds a plain
        /// string.
        /// </summary>
        public string OutsidePhilippinesSchedule
        {
            set => SetValue(OutsidePhilippinesScheduleProperty, value);
            get => (string)GetValue(OutsidePhilippinesScheduleProperty);
        }

        /// <summary>
        /// Like the other contact wrappers, it reads and writes only ServiceDeskEmailProperty.
        /// Putting the setter before the getter does not change its behavior.
        /// </summary>
        public string ServiceDeskEmail
        {
            set => SetValue(ServiceDeskEmailProperty, value);
            get => (string)GetValue(ServiceDeskEmailProperty);
        }

    }
}

/*
 * Defines a reusable layout control that exposes six bindable properties: label text, value text,
 * a right-alignment flag, top and bottom line visibility, and label width. Each CLR property wraps
 * GetValue and SetValue on its static BindableProperty, so code, styles and bindings all read and
 * write one per-instance store and raise change notifications. The constructor loads the compiled
 * XAML first and then turns both lines off and sets the label width to 50.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.CustomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelNameValueControl : StackLayout
    {
        /// <summary>
        /// OneWay mode lets bindings push source values into the control, but changes made on the
        /// control never flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(LabelNameValueControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(
            "Value",
            typeof(string),
            typeof(LabelNameValueControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty IsRightAlignValueProperty =
        BindableProperty.Create(
            "IsRightAlignValue",
            typeof(bool),
            typeof(LabelNameValueControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty IsTopLineVisibleProperty =
       BindableProperty.Create(
           "IsTopLineVisible",
           typeof(bool),
           typeof(LabelNameValueControl),
           null,
           BindingMode.OneWay);
        
        public static readonly BindableProperty IsBottomLineVisibleProperty =
       BindableProperty.Create(
           "IsBottomLineVisible",
           typeof(bool),
           typeof(LabelNameValueControl),
           null,
           BindingMode.OneWay);

        public static readonly BindableProperty LabelWidthProperty =
       BindableProperty.Create(
           "LabelWidth",
           typeof(double),
           typeof(LabelNameValueControl),
           null,
           BindingMode.OneWay);

        public LabelNameValueControl()
        {
            InitializeComponent();

            // These defaults run inside the constructor, so any attribute or binding set where the
            // control is used is applied afterwards and replaces them.
            IsTopLineVisible = false;
            IsBottomLineVisible = false;
            // The label width defaults to 50 device-independent units unless a page sets
            // LabelWidth.
            LabelWidth = 50;
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Unlike the two line flags, this flag gets no value in the constructor.
        /// </summary>
        public bool IsRightAlignValue
        {
            get { return (bool)GetValue(IsRightAlignValueProperty); }
            set { SetValue(IsRightAlignValueProperty, value); }
        }

        public bool IsTopLineVisible
        {
            get { return (bool)GetValue(IsTopLineVisibleProperty); }
            set { SetValue(IsTopLineVisibleProperty, value); }
        }

        public bool IsBottomLineVisible
        {
            get { return (bool)GetValue(IsBottomLineVisibleProperty); }
            set { SetValue(IsBottomLineVisibleProperty, value); }
        }

        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }
    }
}

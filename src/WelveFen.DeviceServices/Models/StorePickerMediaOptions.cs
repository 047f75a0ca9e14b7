namespace WelveFen.DeviceServices.Models
{
    ///<summary>
    ///Options allow to set:
    ///    - Directory: Picture/video will be saved in albums with this name (Android)
    ///    - Name: The name of the picture/video saved on Android/iOS
    ///</summary>
    public class StorePickerMediaOptions : StoreMediaOptions
    {
        /// <summary>
        /// Picker-only flag. The inherited Directory and Name still apply alongside it.
        /// </summary>
        public bool MultiPicker { get; set; } 
    }
}

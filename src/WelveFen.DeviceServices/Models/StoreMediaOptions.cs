namespace WelveFen.DeviceServices.Models
{
    ///<summary>
    ///Options allow to set:
    ///    - Directory: Picture/video will be saved in albums with this name (Android)
    ///    - Name: The name of the picture/video saved on Android/iOS
    ///</summary>
    public class StoreMediaOptions
    {
        /// <summary>
        /// The constructor is protected, so only derived option types such as
        /// StorePickerMediaOptions can be instantiated.
        /// </summary>
        protected StoreMediaOptions() { }

        /// <summary>
        /// Directory where the picture/video will be saved
        /// </summary>
        public string Directory { get; set; }

        /// <summary>
        /// The file name of the picture saved. If none provided, a random file name will be given
        /// </summary>
        public string Name { get; set; }
    }
}

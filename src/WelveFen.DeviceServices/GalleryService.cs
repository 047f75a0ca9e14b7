/*
 * Wraps the Plugin.Media gallery pickers behind IGalleryService for one photo, several photos or
 * one video. Each method checks the matching plugin support flag and throws PermissionException
 * when it is false. Where options are taken, they are converted into the plugin's types before the
 * picker is awaited. Each picked file is mapped to the service's MediaFile with only Path and
 * AlbumPath. Null plugin results come back as null, for the list as well as for single files.
 */
using WelveFen.DeviceServices.Converters;
using WelveFen.DeviceServices.Exceptions;
using WelveFen.DeviceServices.Interfaces;
using WelveFen.DeviceServices.Models;
using Plugin.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices
{
    /// <summary>
    /// Gallery service
    /// </summary>
    public class GalleryService : IGalleryService
    {
        /// <summary>
        /// Gallery service constructor
        /// </summary>
        public GalleryService()
        {
            // Each service initializes Plugin.Media itself, so GalleryService works even when no
            // CameraService has been created.
            CrossMedia.Current.Initialize();
        }

        /// <summary>
        /// Both flags forward the plugin's state on each read and are never cached here.
        /// </summary>
        public bool IsPickPhotoSupported => CrossMedia.Current.IsPickPhotoSupported;
        public bool IsPickVideoSupported => CrossMedia.Current.IsPickVideoSupported;

        public async Task<MediaFile> PickPhotoAsync(PickMediaOptions options, CancellationToken token = default(CancellationToken))
        {
            // PermissionException is thrown whenever the plugin reports photo picking as
            // unsupported, whatever the underlying cause.
            if (!IsPickPhotoSupported)
                throw new PermissionException("Permission not granted to photos.");

            // Converts the service's picker options into the plugin's PickMediaOptions type.
            var pickerOptions = PickMediaOptionsConverter.ConvertForPluginMedia(options);

            var media = await CrossMedia.Current.PickPhotoAsync(pickerOptions, token);

            // A null pick stays null; otherwise only Path and AlbumPath are copied into a new
            // MediaFile.
            return media == null
                ? null
                : new MediaFile
                {
                    Path = media.Path,
                    AlbumPath = media.AlbumPath
                };
        }

        /// <summary>
        /// Uses the same single-photo support flag as PickPhotoAsync; no separate multi-pick flag
        /// is consulted.
        /// </summary>
        public async Task<IEnumerable<MediaFile>> PickPhotosAsync(PickMediaOptions options, MultiPickerOptions multiOptions, CancellationToken token = default(CancellationToken))
        {
            if (!IsPickPhotoSupported)
                throw new PermissionException("Permission not granted to photos.");

            var pickerOptions = PickMediaOptionsConverter.ConvertForPluginMedia(options);
            // Multi-select settings are converted separately and passed to the plugin alongside
            // the per-photo options.
            var multiPickerOptions = MultiPickerOptionsConverter.ConvertForPluginMedia(multiOptions);

            var media = await CrossMedia.Current.PickPhotosAsync(pickerOptions, multiPickerOptions, token);

            // A null list stays null through the ?. operator. Otherwise ToList builds the mapping
            // at once, so three picked files give a three-item list of new MediaFile objects and
            // an empty pick gives an empty list.
            return media?.Select(f => new MediaFile
            {
                Path = f.Path,
                AlbumPath = f.AlbumPath
            }).ToList();
        }

        public async Task<MediaFile> PickVideoAsync(CancellationToken token = default(CancellationToken))
        {
            // An unsupported video picker is reported as a PermissionException, as for photos.
            if (!IsPickVideoSupported)
                throw new PermissionException("Permission not granted to videos.");
            
            // Unlike the photo pickers, this call takes no options, so nothing is converted before
            // it.
            var media = await CrossMedia.Current.PickVideoAsync(token);

            // Same null handling and Path/AlbumPath copy as the photo picker.
            return media == null
                ? null
                : new MediaFile
                {
                    Path = media.Path,
                    AlbumPath = media.AlbumPath
                };
        }
    }
}

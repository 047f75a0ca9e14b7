/*
 * Exception that carries only a message and adds no extra data.
 */
using System;

namespace WelveFen.DeviceServices.Exceptions
{
    public class CameraException : Exception
    {
        public CameraException(string message) : base(message)
        { }
    }
}

/*
 * Exception that carries only a message and adds no extra data.
 */
using System;

namespace WelveFen.DeviceServices.Exceptions
{
    public class PermissionException : Exception
    {
        public PermissionException(string message) : base(message)
        { }
    }
}

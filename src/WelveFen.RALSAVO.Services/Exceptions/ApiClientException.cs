/*
 * Exception types for API calls: one keeps the HTTP status code a response returned alongside its
 * message, and three carry fixed or caller-given messages for an unauthorized user, a failed
 * connection and a timeout, the last two wrapping the exception that caused them.
 */
using System;
using System.Net;

namespace WelveFen.RALSAVO.Services.Exceptions
{
    /// <summary>
    /// A request the API answered with an error status.
    /// </summary>
    public class ApiClientException : Exception
    {
        public ApiClientException(HttpStatusCode httpCode, string message) : base(message)
        {
            HttpCode = httpCode;
        }

        public HttpStatusCode HttpCode { get; }
    }

    public class UserUnauthorizedException : Exception
    {
        public UserUnauthorizedException() : base("User is not authorized.")
        {
        }
    }

    public class WebConnectFailureException : Exception
    {
        public WebConnectFailureException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class RequestTimedOutException : Exception
    {
        public RequestTimedOutException(Exception inner) : base("The request timed out.", inner)
        {
        }
    }
}

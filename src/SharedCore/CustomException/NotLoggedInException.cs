/*
 * Exception carrying only a message; the example program catches it and exits with code 1.
 */
using System;

namespace PartnerIntegration.SharedCore.CustomException
{
    public class NotLoggedInException : Exception
    {
        public NotLoggedInException(string message) : base(message)
        {
        }
    }
}

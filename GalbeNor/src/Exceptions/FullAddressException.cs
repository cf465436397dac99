/*
 * Carries no message or data; callers match on the type alone.
 */
using System;

namespace GalbeNor.Exceptions
{
    public class FullAddressException : Exception
    {
        public FullAddressException()
        {
        }
    }
}

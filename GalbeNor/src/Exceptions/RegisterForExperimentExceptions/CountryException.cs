/*
 * Marker exception without message or payload; catchers match on type.
 */
using System;

namespace GalbeNor.Exceptions.RegisterForExperimentExceptions
{
    public class CountryException : Exception
    {
        public CountryException()
        {
        }
    }
}

/*
 * Carries the outcome of a server call as either an HTTP status code or a ResponseError value,
 * never both, since the setters are private.
 */
using System.Net;
using GalbeNor.Enumerations;

namespace GalbeNor.Manager.Server
{
    public class ResponseStatus
    {
        public bool IsFromHttp { get; private set; }
        
        public bool IsFromError { get; private set; }
        
        public HttpStatusCode HttpStatus { get; private set; }

        public ResponseError ErrorStatus { get; private set; }
        
        public ResponseStatus(HttpStatusCode status)
        {
            // The error pair keeps its defaults: IsFromError false and ErrorStatus the enum
            // default.
            IsFromHttp = true;
            HttpStatus = status;
        }
        
        public ResponseStatus(ResponseError error)
        {
            // HttpStatus keeps its default value here, so read it only when IsFromHttp is true.
            IsFromError = true;
            ErrorStatus = error;
        }
    }
}

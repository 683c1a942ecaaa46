// Stand-in for the bookmark service client's exceptions (Delicious.Exceptions).
using System;

namespace Delicious.Exceptions
{
    public class DeliciousException : Exception
    {
        public DeliciousException(string message) : base(message) { }
        public DeliciousException(string message, Exception inner) : base(message, inner) { }
    }

    public class DeliciousNotAuthorizedException : DeliciousException
    {
        public DeliciousNotAuthorizedException(string message, Exception inner) : base(message, inner) { }
    }

    public class DeliciousTimeoutException : DeliciousException
    {
        public DeliciousTimeoutException(string message, Exception inner) : base(message, inner) { }
    }
}

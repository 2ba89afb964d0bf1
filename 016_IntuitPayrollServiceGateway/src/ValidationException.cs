/*
 * Defines an exception that only passes its message to Exception's constructor.
 */
using System;

class ValidationException : Exception
{
    public ValidationException(string message) : base(message)
    {
    }
}

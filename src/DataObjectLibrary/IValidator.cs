/*
 * Contract for objects that can be marked as required and that report a validation error message.
 */
using System;

namespace DataObjectLibrary
{
    public interface IValidator
    {
        Boolean Required { get; set; }
        Boolean Validate(out String ErrorMessage);
    }
}

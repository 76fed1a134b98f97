/*
 * Defines the kinds of parameter value and a contract for editors that expose a parameter's value
 * and description.
 */
using System;

namespace DataObjectLibrary
{
    public enum ParamType
    {
        Int, DateTime, Double, String, Array, DataTable, None, LongString
    }

    public interface IParamEditor
    {
        Object ParamValue { get; set; }
        String ParamDescription { get; set; }
    }
}

/*
 * Style codes for financial report entries, numbered 1 to 6, including variants with hidden codes.
 */
using System;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Тип финансового отчета.
    /// </summary>
    [Flags]
    public enum FinReportStyle
    {
        Section = 1,
        Subsection = 2,
        Element = 3,
        All = 4,
        SubsectionHiddenCode = 5,
        SectionHiddenCode = 6
    }
}

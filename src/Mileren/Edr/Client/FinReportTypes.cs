using System;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Тип финансового отчета.
    /// </summary>
    [Flags]
    public enum FinReportTypes
    {
        /// <summary>
        /// As flags, Balance | Report = 3 stands for both kinds of report.
        /// </summary>
        Balance = 1,
        Report = 2
    }
}

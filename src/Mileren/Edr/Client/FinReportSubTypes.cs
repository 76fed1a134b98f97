namespace Mileren.Edr.Client
{
    /// <summary>
    /// Тип субъекта для которого предназначен финансовый отчет (Балан или отчет о финансовых результатах).
    /// </summary>
    public enum FinReportSubTypes
    {
        /// <summary>
        /// Display text for each of these is in DataConsts under the same name.
        /// </summary>
        Enterprise = 1,
        Plant = 2,
        Bank = 3
    }
}

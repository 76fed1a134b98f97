namespace Mileren.Edr.Client
{
    /// <summary>
    /// Коды бланков. Относятся к многострочному домену BLANK_TYPE
    /// </summary>
    public enum BlankType
    {
        /// <summary>
        /// No blank; not a row of the BLANK_TYPE domain.
        /// </summary>
        None = 0,

        /// <summary>
        /// Свидетельство о регистрации юрлица
        /// </summary>
        LCertificate = 1,

        /// <summary>
        /// Свидетельство о регистрации физлица-предпр.
        /// </summary>
        NCertificate = 2,

        /// <summary>
        /// Приказ
        /// </summary>
        Order = 3,

        /// <summary>
        /// Выдержка из ЕГРПОУ
        /// </summary>
        Excerpt = 4,

        /// <summary>
        /// Выдержка из ЕГРПОУ
        /// </summary>
        AllowingBlanks = 5
    }
}

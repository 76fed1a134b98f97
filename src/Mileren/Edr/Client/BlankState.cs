namespace Mileren.Edr.Client
{
    /// <summary>
    /// Состояния бланков. Относятся к многострочному домену BLANK
    /// </summary>
    public enum BlankState
    {
        /// <summary>
        /// Состояние бланка - неиспользованный
        /// </summary>
        Unused = 0,
        
        /// <summary>
        /// Состояние бланка - использованный
        /// </summary>
        Used = 1,

        /// <summary>
        /// Состояние бланка - испорченный
        /// </summary>
        Broken = 21,
        
        /// <summary>
        /// Состояние бланка - похищенный
        /// </summary>
        Stolen = 25,

        /// <summary>
        /// Состояние бланка - отсутствующий
        /// </summary>
        Absent = 24,

        /// <summary>
        /// Состояние бланка - дефектный
        /// </summary>
        Defected = 23
    }
}

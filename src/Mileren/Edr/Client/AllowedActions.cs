using System;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Возможные действия над записями об уполномоч. / учред.
    /// Используется для проверки достаточности набора данных для отправки заявки
    /// </summary>
    [Flags]
    public enum AllowedActions
    {
        None = 0,
        Add = 1,
        Remove = 2,
        Edit = 4,
        /// <summary>
        /// All = Add | Remove | Edit = 1 + 2 + 4.
        /// </summary>
        All = 0x7
    }
}

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// Коди полів суб'єкта (SUBJECT_DATA) для індексатора IDataClass.
    /// </summary>
    public static class idSUBJECT
    {
        /// <summary>
        /// Роль суб'єкта
        /// </summary>
        public const string strSbj_role = "Sbj_role";
    }
}

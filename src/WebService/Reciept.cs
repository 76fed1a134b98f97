using System.Xml.Serialization;

namespace WebService
{
    /// <summary>
    /// Квитанція веб-служби ЄДР про звернення: її показує RegFolder.Reciept
    /// </summary>
    [XmlType(Namespace = EdrRkService.ServiceNamespace)]
    public class Reciept
    {
        /// <summary>
        /// Ідентифікатор звернення (порожній, доки звернення не зареєстровано)
        /// </summary>
        public string accostNumber;

        /// <summary>
        /// Код ЄДРПОУ. Перша літера назви - кирилична "С", так її пише клієнт і так її передає служба
        /// </summary>
        public string Сode;

        /// <summary>
        /// Стан звернення
        /// </summary>
        public string StateDescription;

        /// <summary>
        /// Зауваження служби; непорожній список у відповіді перевірки означає помилку
        /// </summary>
        public string[] message;
    }
}

using System;
using System.Data;
using System.Net;
using System.Web.Services.Protocols;
using CustomExceptionLibrary.Web;
using Mileren.Edr.Client;

namespace WebService
{
    /// <summary>
    /// Звернення до веб-служби ЄДР. Адреса служби та проксі беруться з налаштувань (AppConfig)
    /// перед кожним викликом, тож збережені налаштування діють одразу. Відмова служби (SOAP fault)
    /// доходить до викликача як виняток з текстом служби, обрив зв'язку - як помилка мережі; обидва
    /// винятки кидає сам метод адаптера, за ним MessageExceptionBase впізнає помилки зв'язку зі службою.
    /// </summary>
    public class WebServiceAdapter
    {
        private static WebServiceAdapter _inst;
        private readonly EdrRkService service = new EdrRkService();

        private WebServiceAdapter()
        {
        }

        public static WebServiceAdapter Instance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new WebServiceAdapter();
                }
                return _inst;
            }
        }

        /// <summary>
        /// Перевірка зашифрованого звернення без реєстрації
        /// </summary>
        public Reciept CheckAccost(string code, byte[] data)
        {
            try { return Service.CheckAccost(code, data); }
            catch (SoapException ex) { throw new CustomException(ex); }
            catch (WebException ex) { throw NetworkError(ex); }
        }

        /// <summary>
        /// Відправлення зашифрованого звернення на реєстрацію
        /// </summary>
        public Reciept ProcessAccost(string code, byte[] data)
        {
            try { return Service.ProcessAccost(code, data); }
            catch (SoapException ex) { throw new CustomException(ex); }
            catch (WebException ex) { throw NetworkError(ex); }
        }

        /// <summary>
        /// Стан звернення за кодом ЄДРПОУ та ідентифікатором звернення
        /// </summary>
        public Reciept ProcessRequest(string code, string accountId)
        {
            try { return Service.ProcessRequest(code, accountId); }
            catch (SoapException ex) { throw new CustomException(ex); }
            catch (WebException ex) { throw NetworkError(ex); }
        }

        /// <summary>
        /// Ідентифікатор кешу довідника видів діяльності на сервері
        /// </summary>
        public int GetActivityKindsCashId()
        {
            try { return Service.GetActivityKindsCashId(); }
            catch (SoapException ex) { throw new CustomException(ex); }
            catch (WebException ex) { throw NetworkError(ex); }
        }

        /// <summary>
        /// Довідник видів діяльності: таблиця "TABLE" (AK_ID, CODE, NAME, START_DATE, AK_AK_ID)
        /// </summary>
        public DataSet GetActivityKinds()
        {
            try { return Service.GetActivityKinds(); }
            catch (SoapException ex) { throw new CustomException(ex); }
            catch (WebException ex) { throw NetworkError(ex); }
        }

        private static RuntimeException NetworkError(WebException ex)
        {
            return new RuntimeException(RuntimeException.NetworkError, ex, ex.Message);
        }

        private EdrRkService Service
        {
            get
            {
                AppConfig config = AppConfig.Instance;
                service.Url = config.ServiceName;
                // Без адреси проксі - з'єднання за замовчуванням системи
                if (string.IsNullOrEmpty(config.ProxyServer))
                {
                    service.Proxy = null;
                }
                else
                {
                    WebProxy proxy = string.IsNullOrEmpty(config.ProxyServerPort)
                        ? new WebProxy(config.ProxyServer)
                        : new WebProxy(config.ProxyServer, int.Parse(config.ProxyServerPort));
                    if (!string.IsNullOrEmpty(config.ProxyUserName))
                    {
                        proxy.Credentials = new NetworkCredential(config.ProxyUserName, config.ProxyUserPassword);
                    }
                    service.Proxy = proxy;
                }
                return service;
            }
        }
    }
}

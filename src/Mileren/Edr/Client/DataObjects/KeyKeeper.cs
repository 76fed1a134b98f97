/*
 * Keeps the session's private key in static state shared by the whole process and notifies
 * subscribers whenever the key is replaced. Assigning PrivKey stores the key first and then raises
 * PrivateKeyRead, so handlers already see the new key. KeyOwner builds a display name from the
 * subject of the key owner's certificate.
 */
#region Using directives

using System;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using OblaNo;

#endregion

namespace Mileren.Edr.Client.DataObjects
    {
    /// <summary>
    /// Хранитель ключей для сессии
    /// </summary>
    public static class KeyKeeper
        {
        public delegate void KeyReadEventHandler();

        /// <summary>
        /// Static, so handlers stay subscribed for the life of the process until they are removed
        /// through PrivateKeyRead.
        /// </summary>
        static event KeyReadEventHandler privateKeyRead;

        public static event KeyReadEventHandler PrivateKeyRead
            {
            add { privateKeyRead += value; }
            remove { privateKeyRead -= value; }
            }
        static OblaNo.IPrivateKey privKey;
        public static OblaNo.IPrivateKey PrivKey
            {
            get { return KeyKeeper.privKey; }
            set
                {
                KeyKeeper.privKey = value;
                // Raised on every assignment, including a null key or the same key assigned again;
                // when there are no subscribers, nothing is called.
                if (privateKeyRead != null) 
                    privateKeyRead();
                }
            }
        /// <summary>
        /// Возвращает имя владельца ключа
        /// </summary>
        public static string KeyOwner
            {
            get
                {
                // Without a key, the result is an empty string and no certificate is queried.
                if (PrivKey == null)
                    return String.Empty;

                string countryName;
                string UNCundefined;
                string organizationName;
                string departmentName;
                string cityName;
                string stateOrProvinceName;
                string streetAddress;
                string surname;
                string givenName;
                string commonName;
                string title;
                string certificateUID;
                string UIN;
                string certificateType;

                string UNDs = String.Empty;
                OblaNo.ICertificate owner = PrivKey.GetOwner();
                // All subject fields are read, but only the given name and surname are used below.
                owner.GetSubjectInfo(
                out countryName,
                out UNCundefined,
                out organizationName,
                out departmentName,
                out cityName,
                out stateOrProvinceName,
                out streetAddress,
                out surname,
                out givenName,
                out commonName,
                out title,
                out certificateUID,
                out UIN,
                out certificateType,
                out UNDs
                );

                string keyOwner = String.Empty;
                bool isGivenNameSpezified = !String.IsNullOrEmpty(givenName);
                bool isSurnameSpezified = !String.IsNullOrEmpty(surname);
                // Joins the parts that are present with a single space: given name "A" and surname
                // "B" give "A B", a surname alone gives "B", and neither gives an empty string.
                if (isGivenNameSpezified)
                    keyOwner += givenName;
                if (isGivenNameSpezified)
                    if (isSurnameSpezified)
                        keyOwner += " ";

                if (isSurnameSpezified)
                    keyOwner += surname;
                return
                    keyOwner;
                }
            }
        
        }
    }

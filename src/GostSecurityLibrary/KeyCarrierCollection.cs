/*
 * Lists key carrier types and the devices of each type through a native carrier interface, and
 * finds them by name. Types and devices are both walked by index from zero until the interface
 * returns NoMoreItems, each step becoming a KeyCarrierType or a KeyCarrier. The type list is built
 * once and kept in a static field shared by all instances, and the name lookups
 * KeyCarrierTypeByName and FindKeyCarrier go through it. COM errors are rethrown as
 * GostSecurityException, while a missing or unknown name raises ArgumentException.
 */
using System;
using OblaNo;
using System.Collections.Generic;
using GostSecurityLibrary.Exceptions;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Представляет коллекцию объектов регистрации ключа - носителей ключей.
    /// </summary>
    public class KeyCarrierCollection
    {
        #region private fields
        /// <summary>
        /// Result code from EnumDevices or EnumTypes that ends an index walk.
        /// </summary>
        private const int NoMoreItems = -2147221497;
        private IKeyCarriers keyCarriers;
        /// <summary>
        /// Static cache of the type list, filled by the first KeyCarrierTypes read on any instance
        /// and then returned to every instance without querying its own keyCarriers.
        /// </summary>
        private static KeyCarrierType[] carrierCollection;
        #endregion
        #region internal methods
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="keyCarriers">Интерфейс Носителей ключей ЭЦП.</param>
        internal KeyCarrierCollection(IKeyCarriers keyCarriers)
        {
            this.keyCarriers = keyCarriers;
        }
        #endregion

        /// <summary>
        /// Возвращает список свойств носителей.
        /// </summary>
        /// <param name="carrierType">Тип носителя.</param>
        /// <returns>Список свойств носителей.</returns>
        public KeyCarrier[] KeyCarriers(KeyCarrierType carrierType)
        {
            if (carrierType == null)
            {
                throw new ArgumentException(String.Format(ErrorMessages.WrongCarrierType,"<null>"));
            }
            try
            {
                List<KeyCarrier> list = new List<KeyCarrier>();
                // Indexes run consecutively from zero: with three devices, EnumDevices succeeds
                // for 0, 1 and 2, index 3 returns NoMoreItems, and the array has three entries.
                int carrierIndex = 0;
                string info;
                while (NoMoreItems != keyCarriers.EnumDevices(carrierType.TypeIndex, carrierIndex, out info))
                {
                    // Each carrier keeps the interface, its type and its index, so it can be
                    // addressed on the native side later.
                    list.Add(new KeyCarrier(keyCarriers, carrierType, carrierIndex, info));
                    ++carrierIndex;
                }
                return list.ToArray();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new GostSecurityException(e);
            }
        }

        /// <summary>
        /// Получить тип устройства по его имени.
        /// </summary>
        /// <param name="typeName">Имя типа устройства.</param>
        /// <returns>Тип устройства регистрации ключей.</returns>
        public KeyCarrierType KeyCarrierTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentException(String.Format(ErrorMessages.WrongCarrierType, typeName));
            }
            foreach (KeyCarrierType type in KeyCarrierTypes)
            {
                // The comparison ignores case through ToUpper, so "usb" matches a type described
                // as "USB"; the first match in index order is returned.
                if (type.Description.ToUpper() == typeName.ToUpper())
                {
                    return type;
                }
            }
            // Reached only when no type matches, because a null or empty name is rejected by the
            // first check.
            throw new ArgumentException(String.Format(ErrorMessages.CarrierTypeNotFound, typeName));
        }

        /// <summary>
        /// Поиск носителя по имени устройства и носителя.
        /// </summary>
        /// <param name="typeName">Имя типа устройства.</param>
        /// <param name="carrierName">Имя носителя.</param>
        /// <returns>Носитель.</returns>
        public KeyCarrier FindKeyCarrier(string typeName, string carrierName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentException(String.Format(ErrorMessages.WrongCarrierType, typeName));
            }
            if (string.IsNullOrEmpty(carrierName))
            {
                throw new ArgumentException(String.Format(ErrorMessages.WrongCarrierName, carrierName));
            }
            // An unknown type name throws ArgumentException here, before any device is listed.
            KeyCarrierType carrierType = KeyCarrierTypeByName(typeName);
            // The devices of the type are enumerated again on each call, and the first carrier
            // whose description matches without regard to case is returned.
            foreach (KeyCarrier carrier in KeyCarriers(carrierType))
            {
                if (carrier.Description.ToUpper() == carrierName.ToUpper())
                {
                    return carrier;
                }
            }
            throw new ArgumentException(String.Format(ErrorMessages.CarrierNameNotFound, carrierName));
        }

        /// <summary>
        ///  Возвращает параметры носителя.
        /// </summary>
        /// <param name="typeIndex">Номер типа ключа.</param>
        /// <param name="carrierIndex">Номер устройства ключа.</param>
        /// <returns>Параметры носителя.</returns>
        public KeyCarrier GetKeyCarrier(int typeIndex, int carrierIndex)
        {
            try
            {
                string info;
                // The carrier is built from the info written out here, whatever code the call
                // returns; its type comes from GetTypeByindex, which queries the interface again
                // rather than using the cached list.
                keyCarriers.EnumDevices(typeIndex, carrierIndex, out info);
                return new KeyCarrier(keyCarriers, GetTypeByindex(typeIndex), carrierIndex, info);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new GostSecurityException(e);
            }
        }

        /// <summary>
        ///  Возвращает тип ключа по его индексу.
        /// </summary>
        /// <param name="typeIndex">Номер типа ключа.</param>
        /// <returns>Тип ключа.</returns>
        public KeyCarrierType GetTypeByindex(int typeIndex)
        {
            try
            {
                string typeName;
                keyCarriers.EnumTypes(typeIndex, out typeName);
                // The stored flag is what DoesNeedLogin answers: true when the carrier type needs
                // an access (login) password.
                return new KeyCarrierType(typeIndex, typeName,
                                          keyCarriers.DoesNeedLogin(typeIndex));
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new GostSecurityException(e);
            }
        }

        #region IKeyCarriers Members
        /// <summary>
        /// Возвращает список типов носителей ключей.
        /// </summary>
        public KeyCarrierType[] KeyCarrierTypes
        {
            get
            {
                try
                {
                    // Only the first read on any instance walks the types; because the field is
                    // static, later reads return the same array object, so a change to its
                    // elements is seen by every caller.
                    if (carrierCollection == null)
                    {
                        List<KeyCarrierType> list = new List<KeyCarrierType>();
                        int pType = 0;
                        string typeName;
                        while (NoMoreItems !=
                               keyCarriers.EnumTypes(pType, out typeName))
                        {
                            // The index stored in each type is the one KeyCarriers later passes to
                            // EnumDevices.
                            list.Add(new KeyCarrierType(pType, typeName,
                                                        keyCarriers.DoesNeedLogin(pType)));
                            ++pType;
                        }
                        carrierCollection = list.ToArray();
                    }
                    return carrierCollection;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new GostSecurityException(e);
                }
            }
        } 
        #endregion
    }
}

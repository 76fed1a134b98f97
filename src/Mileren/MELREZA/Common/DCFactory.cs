/*
 * Central creation point for data objects. Named types and bridges come from a VisualFactory that
 * is built lazily from the configured file and then reused. Type-based creation and collection
 * creation bypass that factory. Setting FileName drops the cached factory, so the next named
 * request rebuilds it from the new file.
 */
using System;
using System.Collections.Generic;

namespace Mileren.MELREZA.Common
{
    public static class DCFactory
    {
        private static VisualFactory visualFactoryInstance = null;
        private static string fileName = "DataObjects.xml";

        private static VisualFactory VisualFactoryInstance
        {
            get
            {
                // The factory is built on first use, and later calls share this instance until
                // FileName is set again.
                if (visualFactoryInstance == null)
                    visualFactoryInstance = new VisualFactory(FileName);
                return visualFactoryInstance;
            }
        }
        public static string FileName
        {
            get { return fileName; }
            set 
            {
                fileName = value;
                // Clearing the cache here is what makes a new file take effect.
                visualFactoryInstance = null;
            }
        }
        public static IBindableCollection CreateBindableDataClassCollection(
            IDataClassCollection coll)
        {
            // Only a DataClassCollection instance is passed through. Any other
            // IDataClassCollection arrives at BindableCollection as null.
            return new BindableCollection(coll as DataClassCollection);
        }
        internal static IDataBridge CreateBridge(string bridgeCode)
        {
            // Bridge codes are looked up with a prefix, so code X is requested as BRIDGE_X.
            return (IDataBridge)VisualFactoryInstance.CreateObject("BRIDGE_" + bridgeCode);
        }
        public static IDataClass CreateDataClass(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if ( type.GetInterface("IDataClass") == null)
                throw new BaseSystemException(
                        "the specified type '{0}' doesn't implement IDataClass",
                        type);
            return (IDataClass)Activator.CreateInstance(type);
        }
        public static IDataClass CreateDataClass(string typeName)
        {
            IDataClass result = VisualFactoryInstance.CreateObject(typeName) as IDataClass;
            if ( result == null)
                throw new BaseSystemException("Об'єкт {0} не підтримує інтерфейс IDataClass", typeName);
            return result;
        }
        /// <summary>
        /// Unlike CreateDataClass(string), this returns null instead of throwing when the created
        /// object is not an IDataClass.
        /// </summary>
        public static IDataClass CreateDataClass1(string typeName)
        {
            IDataClass result = VisualFactoryInstance.CreateObject(typeName) as IDataClass;
            return result;
        } 
        public static IDataClassCollection CreateDataClassCollection()
        {
            return new DataClassCollection();
        }
        public static IDataClassCollection CreateDataClassCollection(List<IDataClass> sourceCollection)
        {
            return new DataClassCollection(sourceCollection);
        }
    }
}

/*
 * Describes a file entry by its name, full name, directory, type, status, creation date and write
 * date, each exposed under the DEFAULT view. Id and Name share one backing field, so the name
 * doubles as the identifier and setting either property changes both. ToString and IsEmpty are
 * both derived from that name.
 */
#region Using directives

using System;
using Mileren.MELREZA.Common;

#endregion

namespace Mileren.Edr.Client.DataObjects
    {
    public class FileObject : DataClass, IDataClass, ICloneable
        {
        private 
            string name;

        private 
            string fullName;
        private 
            string type;
        private 
            string status;
        /// <summary>
        /// Not nullable, so an object whose creation date was never set reports DateTime.MinValue
        /// rather than null, unlike writeDate.
        /// </summary>
        private 
            DateTime createDate;
        private 
            string directoryName;
        private 
            DateTime? writeDate;

        /// <summary>
        /// Reads and writes the name field; setting Id to "a.txt" makes Name return "a.txt" as
        /// well.
        /// </summary>
        [DataView("DEFAULT", "id", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public 
            string Id
            {
            get { return name; }
            set { name = value; }
            }

        [DataView("DEFAULT", "name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public 
            string Name
            {
            get
                {
                return name;
                }
            set
                {
                name = value;
                }
            }

        [DataView("DEFAULT", "type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public 
            String Type
            {
            get
                {
                return type;
                }
            set
                {
                type = value;
                }
            }

        [DataView("DEFAULT", "status", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public 
            string Status
            {
            get
                {
                return status;
                }
            set
                {
                status = value;
                }
            }

        [DataView("DEFAULT", "create_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public 
            DateTime Create_date
            {
            get
                {
                return createDate;
                }
            set
                {
                createDate = value;
                }
            }

        [DataView("DEFAULT", "write_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public 
            DateTime? Write_date
            {
            get
                {
                return writeDate;
                }
            set
                {
                writeDate = value;
                }
            }

        [DataView("DEFAULT", "full_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public
            string Full_name
            {
            get
                {
                return fullName;
                }
            set
                {
                fullName = value;
                }
            }

        [DataView("DEFAULT", "directory_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public 
            string Directory_name
            {
            get
                {
                return directoryName;
                }
            set
                {
                directoryName = value;
                }
            }

        public override string ToString()
            {
            // Returns null when no name has been set.
            return name;
            }

        public new bool IsEmpty
            {
            get
                {
                // A null or empty name counts as empty, whatever the other fields hold. The setter
                // goes to the base property, which this getter does not read.
                return (String.IsNullOrEmpty(Name));
                }
            set
                {
                base.IsEmpty = value;
                }
            }
        }
    }

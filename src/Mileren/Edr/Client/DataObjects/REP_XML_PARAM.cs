/*
 * Collects the parameters of a report request under DEFAULT view names prefixed with p_: an id, a
 * user id, the current block, a modify flag and a collection of static parameters. Reading Param
 * serializes the whole object to XML by passing it through the DATASET data bridge. The XML
 * therefore reflects the current field values and is rebuilt on every read.
 */
using System;
using Mileren.MELREZA.Common;
using System.Data;

namespace Mileren.Edr.Client.DataObjects
{
    class REP_XML_PARAM:DataClass,IDataClass, ICloneable
    {
        Double? rxs_id;
        [DataView("DEFAULT", "p_Rxs_Id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Rxs_id
            {
            get { return rxs_id; }
            set { rxs_id = value; }
            }


        Double? user_id;
        [DataView("DEFAULT", "p_User_Id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        Double? cur_block;
        [DataView("DEFAULT", "p_Cur_Block", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Cur_block
        {
            get { return cur_block; }
            set { cur_block = value; }
        }

        int? is_modify;

        [DataView("DEFAULT", "p_Is_Modify", FTEnum.ftInt32, StreamerAccess.ReadWrite)]
        public Int32? Is_modify
            {
            get
                    {
                    return is_modify;
                    }
            set
                {
                is_modify = value;
                }
            }


        IDataClassCollection param_static;
        [DataView("DEFAULT", "p_Param_Static", FTEnum.ftIDataClassCollection, StreamerAccess.ReadWrite)]
        public IDataClassCollection Param_static
            {
            get
                {
                if (param_static == null)
                    {
                    param_static = DCFactory.CreateDataClassCollection();
                    }
                return param_static;
                }
            set
                {
                param_static = value;
                }
            }


        [DataView("EXTENDED", "param", FTEnum.ftString, StreamerAccess.Write)]
        public string Param
            {
            get
                {
                // Not cached: each read runs a full conversion, and conversion failures surface
                // here as BaseSystemException.
                return getXml();
                }
            }

        #region convert
        /// <summary>
        /// преобразует полученный объект в xml формат
        /// </summary>
        public string getXml()
        {
            if (this == null) return string.Empty;
            // Holds whichever listed exception was caught, so it can be wrapped once after the try
            // block.
            Exception E = null;
            // The compiler requires this catch order. ArgumentNullException must come before
            // ArgumentException, and MissingMethodException before MemberAccessException, because
            // each earlier type derives from the later one.
            try
                {
                // The cast requires the bridge to return a DataSet; an InvalidCastException is not
                // in the catch list and propagates unwrapped.
                IDataBridge dataBridge = DataBridgeFactory.CreateBridge("DATASET");
                DataSet ds_rr = (DataSet)dataBridge.TransferData(this);
                
                    return ds_rr.GetXml();
                }
            catch (InvalidOperationException iox)
              { E = iox; }
            catch (System.Xml.XPath.XPathException xp)
              { E = xp; }
            catch (FormatException fex)
                { E = fex; }
            catch (ArgumentNullException an)
                { E = an; }
            catch (MissingMethodException mmex)
            { E = mmex; }
            catch (System.Runtime.InteropServices.InvalidComObjectException ioc)
            { E = ioc; }
            catch (System.MemberAccessException mbax)
            { E = mbax; }
            catch (NotSupportedException nse)
            { E = nse; }
            catch (System.Reflection.TargetInvocationException tie)
            { E = tie; }
            catch (System.Runtime.InteropServices.COMException cex)
            { E = cex; }
            catch (ArgumentException aex)
            { E = aex; }
            catch (TypeLoadException tex)
            { E = tex; }
            
            // Each listed exception is wrapped in BaseSystemException with the original as its
            // inner exception; exception types not listed leave getXml unwrapped.
            if (E != null)
                {
                throw new BaseSystemException("неможливо сформувати XML", E);
                }
            return string.Empty;
            
            }
        #endregion convert

        }
    }

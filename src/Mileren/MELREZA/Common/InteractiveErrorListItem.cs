/*
 * Wraps one error row and turns its ctl_path into the frame tag, optional role number and control
 * tag that InteractiveErrorCollection uses to find the matching control. The DataView-attributed
 * properties carry the row's fields, while Ctrl, Grid and ParentForm hold the bindings the
 * collection sets. The source row is kept, so a change to Skipping is written back to it.
 */
using System;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    public class InteractiveErrorListItem : DataClass
    {
        private string ctl_path;

        /// <summary>
        /// The row this item was built from; Skipping writes back to it.
        /// </summary>
        private IDataClass errorInstance;
        private string frameTagValue;
        private string controlTagValue;
        private Form parentForm;
        private DataGridView grid;


        public InteractiveErrorListItem(IDataClass dc) 
            : base() 
        {
            Assign(dc);
        }
        public void Assign(IDataClass dc)
        {
            base.Assign(dc);
            // When copying another item, the source row is kept from the first Assign (a new item
            // takes the copied item's row), so Skipping keeps writing back to the original row.
            if (!(dc is InteractiveErrorListItem))
            {
                errorInstance = dc;
            }
            else if (errorInstance == null)
            {
                errorInstance = ((InteractiveErrorListItem)dc).errorInstance;
            }
        }

        /// <summary>
        /// Tag of the frame to search for, taken from ctl_path before any ':' or '.'; null until a
        /// path is parsed.
        /// </summary>
        public string FrameTagValue
        {
            get { return frameTagValue; }
        }

        /// <summary>
        /// Tag of the control inside the frame, taken from the text after the '.'; empty or null
        /// when the path names only a frame.
        /// </summary>
        public string ControlTagValue
        {
            get { return controlTagValue; }
        }

        /// <summary>
        /// Role number from between ':' and '.', or null when the path has no role.
        /// </summary>
        public int? SubjectRoleInt
        {
            get { return subjectRoleInt; }
        }

        #region Fields and Properties
        #region Helper Fields
        Control ctrl;
        IDataClass dc;
        string messageText = "";
        private string fullControlName = "";
        private string entityName = "";
        private int entityId = -1;
        private string controlName = "";
        /// <summary>
        /// Control bound by InteractiveErrorCollection; null when no match was found or its form
        /// has closed.
        /// </summary>
        public Control Ctrl
        {
            get { return ctrl; }
            set { ctrl = value; }
        }
        public string MessageText
        {
            get { return messageText; }
            set { messageText = value; }
        }
        public IDataClass DC
        {
            get { return dc; }
            set
            {dc = value;}
        }

        public string EntityName
        {
            get { return entityName; }
        }

        public string ControlName
        {
            get { return controlName; }
        }

        public double? EntityId
        {
            get { return (double?)entityId; }
        }

        

        public Form ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }

        public DataGridView Grid
        {
            get { return grid; }
            set { grid = value; }
        }



        #endregion

        #region NEO Fields
        [DataView("DEFAULT", "ctl_name", FTEnum.ftString, StreamerAccess.Read)]
        public string Ctl_name
        {
            get { return fullControlName; }
            set
            {fullControlName = value; }
        }

        /// <summary>
        /// Shares its backing field with MessageText.
        /// </summary>
        [DataView("DEFAULT", "err_message", FTEnum.ftString, StreamerAccess.Read)]
        public string Err_message
        {
            get { return messageText; }
            set {messageText = value;}
        }

        double? skipping = null;
        [DataView("DEFAULT", "skipping", FTEnum.ftDouble, StreamerAccess.Read)]
        public double? Skipping
        {
            get { return skipping; }
            set
            {
                skipping = value;
                // The new value is also stored in the source row's "skipping" field, so the change
                // reaches the original data and not only this copy.
                if (errorInstance != null)
                {
                    errorInstance["skipping"] = value;
                }
            }
        }

        double? err_code = null;
        [DataView("DEFAULT", "err_code", FTEnum.ftDouble, StreamerAccess.Read)]
        public double? Err_code
        {
            get { return err_code; }
            set
            {err_code = value;}
        }

        double? id = null;
        [DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.Read)]
        public double? Id
        {
            get { return id; }
            set { id = value;}
        }

        double? parent_id = null;
        [DataView("DEFAULT", "parent_id", FTEnum.ftDouble, StreamerAccess.Read)]
        public double? Parent_id
        {
            get { return parent_id; }
            set { parent_id = value;}
        }

        double? ctl_type = null;
        [DataView("DEFAULT", "ctl_type", FTEnum.ftDouble, StreamerAccess.Read)]
        public double? Ctl_type
        {
            get { return ctl_type; }
            set { ctl_type = value; }
        }

        [DataView("DEFAULT", "ctl_path", FTEnum.ftString, StreamerAccess.Read)]
        public string Ctl_path
        {
            get { return ctl_path; }
            set 
            {
                ctl_path = value;

                // Setting the path parses it at once, so FrameTagValue, SubjectRoleInt and
                // ControlTagValue follow the latest path.
                ParseControlPath();
            }
        }

        private int? subjectRoleInt = null;

        private void ParseControlPath() 
        {
            if (String.IsNullOrEmpty(ctl_path))
                return;
            try
            {
                int dash = ctl_path.IndexOf(':');
                // The dot is searched for only after the colon, so "A.B:1" yields frame "A.B",
                // role 1 and no control tag.
                int dot = dash == -1 ? ctl_path.IndexOf('.') : ctl_path.IndexOf('.',dash + 1);
               
                // A path ending in a dot, such as "Orders." or "Orders:2.", is left unparsed.
                if (dot > 0 && dot == ctl_path.Length - 1)
                {
                    return;
                }
                else if (dash > 0 && ctl_path.Length - 1 > dash)
                {
                    // Example: "Orders:2.Amount" has the colon at 6 and the dot at 8, so the frame
                    // is "Orders", the role text is the 8 - 6 - 1 = 1 character "2", and the
                    // control tag is "Amount".
                    this.frameTagValue = ctl_path.Substring(0, dash);
                    int roleInt;
                    int length = 0;
                    if (dot > dash)
                    {
                        length = dot - dash - 1;
                    }
                    else
                    {
                        length = ctl_path.Length - dash - 1;
                    }
                    
                    // A role that is not an integer clears the frame tag, so the item is not
                    // matched to any control.
                    if (!int.TryParse(ctl_path.Substring(dash + 1, length), out roleInt))
                    {
                        this.frameTagValue = string.Empty;
                        return;
                    }
                    else 
                    {
                        subjectRoleInt = roleInt;
                    }

                    this.controlTagValue = dot == -1 ? string.Empty : ctl_path.Substring(dot + 1);
                  
                }
                else if (dash == -1 && dot > 0)
                {
                    // Without a colon, "Orders.Amount" splits into frame "Orders" and control
                    // "Amount".
                    this.frameTagValue = ctl_path.Substring(0, dot);
                    this.controlTagValue = ctl_path.Substring(dot + 1);
                }
                else if (dash == -1 && dot == -1) 
                {
                    // A path with neither separator is taken whole as the frame tag.
                    this.frameTagValue = ctl_path;
                }
                
                // A path starting with ':' reaches here without setting any tag.
                return;
            }
            catch (Exception ex)
            {
                // On an unexpected failure, all parsed values are cleared before the wrapped
                // exception is thrown, so the item is left with no binding target.
                frameTagValue = string.Empty;
                controlTagValue = string.Empty;
                subjectRoleInt = null;
                throw new Exception("Помилка обробки ознак елементів інтерфейсу", ex);
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Change flags for a natural person: five attributes stored directly on the bound subject object,
 * using the base loading, saving and click handling with no PARAMSET indirection.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Контрол для уточнения изменений для физлица
    /// </summary>
    public class ListNSubjectChanges : ListChanges
    {
        private System.ComponentModel.IContainer components;

        public ListNSubjectChanges()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Names are matched to captions by position, so name, citizenship, residence, activity
        /// kinds and additional info must keep the same order in both arrays.
        /// </summary>
        protected override string[] getAttributeNames()
        {
            return new string[] { 
                "is_change_name", 
                "is_change_citizenship",
                "is_change_address", 
                "is_change_activity_kind", 
                "is_change_additional" 
            };
        }
        
        /// <summary>
        /// IsListAttribute is not overridden, so none of these five flags is treated as a list.
        /// </summary>
        protected override string[] getAttributeCaptions()
        {
            return new string[] { 
                "Зміна ПІБ",
                "Зміна громадянства",
                "Зміна місця проживання",
                "Зміна видів діяльності",
                "Зміна додаткової інформації" 
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

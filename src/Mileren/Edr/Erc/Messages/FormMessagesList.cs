/*
 * A modal dialog that lists a message collection the caller assigns to Messages before showing it.
 * On Load it wraps that collection for binding. The grid's read flag and topic columns and the
 * read-only text box all share one binding source, so the box shows the Text of the selected row.
 */
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.Forms;
using Mileren.MELREZA.Common;
using System;
using System.Windows.Forms;

namespace Mileren.Edr.Erc.Messages
{
    public partial class FormMessagesList : DialogBase
    {
        IDataClassCollection messages;

        public FormMessagesList()
        {
            InitializeComponent();
            // With column generation off, only the two designer columns appear instead of one
            // column per public property.
            gridMessages.AutoGenerateColumns = false;
        }



        public IDataClassCollection Messages
        {
            get
            {
                return messages;
            }
            set
            {
                messages = value;
            }
        }

        private void BindData()
        {
            bindingSourceMessages.DataSource = DCFactory.CreateBindableDataClassCollection(messages);
            // Adding this binding a second time for the same "Text" property would fail, so
            // BindData runs only once, from Load.
            rtxtMessageText.DataBindings.Add("Text", bindingSourceMessages, "Text");
        }

        private void FormMessagesList_Load(object sender, EventArgs e)
        {
            // If Messages was not set before the form is shown, nothing is bound and the grid
            // stays empty.
            if (messages != null)
                BindData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

/*
 * A TextBox that displays a nullable date. Internally DateTime.MinValue stands for "no date".
 * Setting Date rewrites the text in the current culture's short date format when OnlyDate is set,
 * or its full date and time format otherwise.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Mileren.MELREZA.Common
{
    public class DateTextBox : TextBox
    {
        bool onlyDate = false;
        /// <summary>
        /// MinValue is the empty marker, so Date can never actually hold DateTime.MinValue; the
        /// getter maps it to null.
        /// </summary>
        DateTime date = DateTime.MinValue;
        System.ComponentModel.IContainer components;

        string bufferText = "";

        public DateTextBox()
        {
            InitializeComponent();

            Date = null;
            OnlyDate = false;
        }

        [System.ComponentModel.Browsable(true)]
        public bool OnlyDate
        {
            get { return onlyDate; }
            // Only stores the flag; the text is re-rendered the next time Date is set.
            set { onlyDate = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public DateTime? Date
        {
            get 
            { 
                return (date == DateTime.MinValue ? null : (DateTime?)date);
            }
            set
            {
                if (value.HasValue)
                    date = value.Value;
                else
                    date = DateTime.MinValue;

                // Rendering happens on every set, including null, which empties the text.
                DateToText();   
            }
        }

        private void DateToText()
        {
            try
            {
                // bufferText keeps the text from before the last successful render, and a
                // FormatException restores that text.
                string oldText = Text;

                if (date == DateTime.MinValue)
                    Text = "";
                else if(onlyDate)
                    Text = date.ToString("d", DateTimeFormatInfo.CurrentInfo);
                else
                    Text = date.ToString("f", DateTimeFormatInfo.CurrentInfo);

                bufferText = oldText;
            }
            catch (System.FormatException)
            {
                Text = bufferText;
            }

        }

        /// <summary>
        /// Hides the inherited Text inside this class only, so internal writes go through this
        /// property.
        /// </summary>
        private new string Text 
        {
            get { return base.Text; }
            set { base.Text = value; }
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

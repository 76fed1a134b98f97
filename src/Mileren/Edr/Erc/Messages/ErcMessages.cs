/*
 * Fetches one user's messages through a data bridge, loads them into a collection of MessageInfo
 * items and, if there are any, shows them in a modal FormMessagesList with the highest IDs first.
 * When the dialog closes, the form's collection goes back to SetMessagesReadStatus. MessageInfo
 * maps each property to a named field through DataView attributes and also derives a one-line
 * topic for the list grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Erc.Messages
{
    public class ErcMessages
    {
        private int userId;

        public ErcMessages(object neoAdapter, int userId)
        {
            this.userId = userId;
        }

        /// <summary>
        /// Returns without showing anything when the request yields null or an empty list, so a
        /// user with no messages never sees the dialog.
        /// </summary>
        public void ShowUserMessages()
        {
            IDataClassCollection messagesCollection = (IDataClassCollection)RequestUserMessages();
            if (messagesCollection == null || messagesCollection.List.Count == 0)
                return;
            // Highest MSG_ID comes first, so IDs 3, 7 and 5 are listed as 7, 5, 3.
            messagesCollection.Sort("MSG_ID", DataClassCollectionSortMode.Descending);
            FormMessagesList formMessages = new FormMessagesList();
            formMessages.Messages = messagesCollection;
            // The handler is attached before ShowDialog because ShowDialog blocks until the form
            // is closed, and the handler must already be in place when that happens.
            formMessages.FormClosed += new FormClosedEventHandler(form_FormClosed);
            formMessages.ShowDialog();
        }

        /// <summary>
        /// Sends the user ID under the "USERID" key through a bridge created for "HASHTABLE" with
        /// the "MESSAGES" parameter name. ApplyData fills a new collection with MessageInfo items,
        /// and the collection is returned even if nothing was added, which ShowUserMessages then
        /// checks.
        /// </summary>
        private IDataClassCollection RequestUserMessages()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add((object)"USERID", (object)this.userId);
            IDataBridge bridge = DataBridgeFactory.CreateBridge("HASHTABLE");
            bridge.Params.Add("PARAM_NAME", (object)"MESSAGES");
            bridge.Params.Add("PARAM_PREFIX", (object)"");
            IDataClassCollection collection = DCFactory.CreateDataClassCollection();
            bridge.ApplyData((object)parameters, collection, typeof(ErcMessages.MessageInfo));
            return collection;
        }

        private void SetMessagesReadStatus(IDataClassCollection messages)
        {
            IDataClassCollection collection = messages.Find("MSG_IS_READ", (object)true);
            if (collection == null)
                return;
            int count = collection.List.Count;
        }

        /// <summary>
        /// The sender is the dialog this handler was attached to, so the cast gives the collection
        /// that was assigned to it before ShowDialog.
        /// </summary>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.SetMessagesReadStatus((sender as FormMessagesList).Messages);
        }

        public class MessageInfo : DataClass
        {
            private int id;
            private bool isRead;
            private string text;
            private DateTime? expiryDate;
            private DateTime? startDate;

            public MessageInfo()
            {
            }

            public MessageInfo(int ID, string text, bool isRead)
            {
                this.id = ID;
                this.text = text;
                this.isRead = isRead;
            }

            /// <summary>
            /// The ID is mapped to MSG_ID both in the default view and in the "UPDATE" view.
            /// </summary>
            [DataView("UPDATE", "MSG_ID", FTEnum.ftInt32)]
            [DataView("MSG_ID", FTEnum.ftInt32)]
            public int ID
            {
                get
                {
                    return this.id;
                }
                set
                {
                    this.id = value;
                }
            }

            [DataView("MSG_BODY", FTEnum.ftString)]
            public string Text
            {
                get
                {
                    return this.text;
                }
                set
                {
                    this.text = value;
                }
            }

            /// <summary>
            /// Exposed only with write access under the "EXTENDED" view, since the value is
            /// computed from Text and has no setter.
            /// </summary>
            [DataView("EXTENDED", "MSG_BODY_SHORT", FTEnum.ftString, StreamerAccess.Write)]
            public string TextTopic
            {
                get
                {
                    // A null or empty body shows a fixed placeholder text instead of a topic.
                    if (string.IsNullOrEmpty(this.text))
                        return "Пусте повідомлення";
                    // Blank lines are dropped, so "\n\nHello\r\nmore" gives "Hello" as the first
                    // entry. A body made only of line breaks leaves no entries and falls back to
                    // the placeholder.
                    string[] strArray = this.text.Split(new string[2]
                    {
            "\n",
            "\r\n"
                    }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArray.Length == 0)
                        return "Пусте повідомлення";
                    string str = strArray[0];
                    // Only a first line longer than 80 characters is cut: a 100-character line
                    // becomes its first 80 characters plus "...", 83 in total, while an
                    // 80-character line is kept whole.
                    if (str.Length > 80)
                        str = str.Substring(0, 80) + "...";
                    return str;
                }
            }

            [DataView("EXPIRE_DATE", FTEnum.ftDate)]
            public DateTime? ExpiryDate
            {
                get
                {
                    return this.expiryDate;
                }
                set
                {
                    this.expiryDate = value;
                }
            }

            [DataView("START_DATE", FTEnum.ftDate)]
            public DateTime? StartDate
            {
                get
                {
                    return this.startDate;
                }
                set
                {
                    this.startDate = value;
                }
            }

            /// <summary>
            /// MSG_IS_READ is read in the default view, but in the "UPDATE" view it is only
            /// written.
            /// </summary>
            [DataView("UPDATE", "MSG_IS_READ", FTEnum.ftBool, StreamerAccess.Write)]
            [DataView("MSG_IS_READ", FTEnum.ftBool, StreamerAccess.Read)]
            public bool IsRead
            {
                get
                {
                    return this.isRead;
                }
                set
                {
                    this.isRead = value;
                }
            }
        }
    }
}

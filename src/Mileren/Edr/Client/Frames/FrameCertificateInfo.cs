/*
 * Turns the certificate details in a Signers object into a tree that the user can read. SetData
 * builds one root node per CertificateInfo entry. An entry with an error gets only its name and a
 * warning icon; any other entry gets child nodes for the serial number, signer details, issuer,
 * time stamp, signature validity and an optional stamp marker. SetTree then puts the finished
 * nodes into the TreeView inside a BeginUpdate/EndUpdate pair and expands all of them. The image
 * indexes used refer to imageList1, whose entries 0, 1 and 2 are keyed info.png, reg_karta_16.png
 * and warning2.png.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Обрамляющий фрейм для информации о сертификате подписча документа
    /// </summary>
    public class FrameCertificateInfo : FrameContainer
    {
        /// <summary>
        /// Created in InitializeComponent and owns imageList1, so Dispose also frees the image
        /// list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TreeView trvCertifidateInfo;
        private ImageList imageList1;

        public FrameCertificateInfo()
        {
            InitializeComponent();
        }

        // Заполняем дерево
        public void SetData(Signers data)
        {
            // Список узлов
            var nodes = new List<TreeNode>();


            // Заполняем список узлов данными
            foreach (var certInfo in data.CertificateInfo)
            {
                // Each certificate gets one root node, added to the list before its fields are
                // filled so failed entries still appear. An empty CertificateInfo builds no nodes,
                // and SetTree then clears the tree.
                TreeNode rootNode = new TreeNode();
                nodes.Add(rootNode);

                // Если раскодирование прошло с ошибкой
                if (certInfo.ErrorCode != 0)
                {
                    // A failed entry shows the bare CommonName with the image keyed warning2.png
                    // and has no child nodes.
                    rootNode.Text = certInfo.CommonName;
                    rootNode.ImageIndex = 2;
                    rootNode.SelectedImageIndex = 2;
                    continue;
                }


                // A decoded entry uses the image keyed reg_karta_16.png and the "Підписувач:"
                // prefix, which is how it differs from failed entries.
                rootNode.Text = "Підписувач:" + certInfo.CommonName;
                rootNode.ImageIndex = 1;
                rootNode.SelectedImageIndex = 1;

                // Добавляем серийный номер сертификата
                rootNode.Nodes.Add("CommonName", string.Format("Серійний номер сертифікату: {0}", certInfo.Serial), 0);

                // Реквизиты подписчика
                TreeNode subscriberNode = new TreeNode {Text = "Реквізити підписувача", ImageIndex = 0, SelectedImageIndex = 0};
                subscriberNode.Nodes.Add("SpecialCode", string.Format("ЕДРПОУ або ДРФО: {0}", certInfo.SpecialCode), 0, 0);
                subscriberNode.Nodes.Add("OrgName", string.Format("Організація: {0}", certInfo.OrgName), 0, 0);
                subscriberNode.Nodes.Add("OrgUnitName", string.Format("Підрозділ: {0}", certInfo.OrgUnitName), 0, 0);
                subscriberNode.Nodes.Add("Title", string.Format("Посада: {0}", certInfo.Title), 0, 0);
                subscriberNode.Nodes.Add("State", string.Format("Область: {0}", certInfo.State), 0, 0);
                subscriberNode.Nodes.Add("Locality", string.Format("Нас. пункт: {0}", certInfo.Locality), 0, 0);
                rootNode.Nodes.Add(subscriberNode);


                // Реквизиты Центра сертификации ключей
                rootNode.Nodes.Add("Issuer", "Реквізити ЦСК:" + certInfo.Issuer, 0, 0);


                // Блок time-stamp
                TreeNode TimeStampNode = new TreeNode { Text = "Позначка часу", ImageIndex = 0, SelectedImageIndex = 0 };
                // A null or empty time stamp is shown as a placeholder with the warning image, so
                // the time stamp branch is never empty.
                if (string.IsNullOrEmpty(certInfo.TimeStamp))
                    TimeStampNode.Nodes.Add("TimeStamp", "Позначка часу відсутня", 2, 2);
                else
                    TimeStampNode.Nodes.Add("TimeStamp", certInfo.TimeStamp, 0, 0);
                rootNode.Nodes.Add(TimeStampNode);
                

                // Признак действительности подписи
                rootNode.Nodes.Add("Sign", certInfo.Valid ? "Підпис чинний" : "Підпис недійсний", 0, 0);
                // LastNode is the "Sign" node added just before, so its colour and font have to be
                // set before any further node is added to rootNode.
                rootNode.LastNode.ForeColor = certInfo.Valid ? Color.Green : Color.Red;
                // Each styled node gets its own new Font object.
                rootNode.LastNode.NodeFont = new Font("Arial", 8, FontStyle.Bold);

                // Признак ЦП
                if (certInfo.Stamp)
                {
                    // Added only when Stamp is true; like the Sign node, it is styled through
                    // LastNode right after being added.
                    rootNode.Nodes.Add("Stamp", "Цифрова печатка", 0, 0);
                    rootNode.LastNode.ForeColor = Color.Brown;
                    rootNode.LastNode.NodeFont = new Font("Arial", 8, FontStyle.Bold);
                }
            }

            // Установить дерево в соответствии с списком
            SetTree(nodes);
        }

        // Формируем дерево
        public void SetTree(List<TreeNode> nodes)
        {
            // Если не указали узлы - очищаем дерево и выходим
            if (nodes.Count == 0) { trvCertifidateInfo.Nodes.Clear(); return; }

            // Устанавливаем ImageList
            trvCertifidateInfo.ImageList = imageList1;

            // Обозначаем начало обновления дерева
            trvCertifidateInfo.BeginUpdate();

            // Очищаем древо
            trvCertifidateInfo.Nodes.Clear();

            // Добавляем список узлов
            trvCertifidateInfo.Nodes.AddRange(nodes.ToArray());

            // Открываем все узлы
            trvCertifidateInfo.ExpandAll();

            // Заканчиваем обновление списка
            trvCertifidateInfo.EndUpdate();
        }

        /// <summary>
        /// components holds imageList1, so disposing here also disposes the images used by the
        /// tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The images are loaded from the form's resource stream, and the tree's StateImageList is
        /// set here; its ImageList is set later, when SetTree is given a non-empty list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameCertificateInfo));
            this.trvCertifidateInfo = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // trvCertifidateInfo
            // 
            this.trvCertifidateInfo.Dock = DockStyle.Fill;
            this.trvCertifidateInfo.Location = new Point(0, 0);
            this.trvCertifidateInfo.Name = "trvCertifidateInfo";
            this.trvCertifidateInfo.Size = new Size(712, 526);
            this.trvCertifidateInfo.StateImageList = this.imageList1;
            this.trvCertifidateInfo.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "info.png");
            this.imageList1.Images.SetKeyName(1, "reg_karta_16.png");
            this.imageList1.Images.SetKeyName(2, "warning2.png");
            // 
            // FrameCertificateInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.trvCertifidateInfo);
            this.Name = "FrameCertificateInfo";
            this.Size = new Size(712, 526);
            this.ResumeLayout(false);
        }
    }
}

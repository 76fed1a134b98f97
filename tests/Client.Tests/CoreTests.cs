/*
 * Exercises core client helpers directly, without opening forms. The archive test packs a card
 * into a zip, loads it back through DataAdapter's header check, split and sign count, then repacks
 * it with a signature entry. The other tests cover ConversionUtils' case-insensitive enum parsing
 * and by-name property access, BindableCollection's sorting and change events seen through
 * IBindingList, and how data-class fields behave when copied and when shown as grid columns. Only
 * the archive test touches disk, in a fresh temp folder that it deletes in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Xunit;
using ZipLibrary;

namespace Client.Tests
{
    public class CoreTests
    {
        [Fact]
        public void CardArchiveRoundTripsAndSigningRepackReplacesIt()
        {
            // The "N" format gives a GUID without hyphens, so every run gets its own folder and
            // parallel runs do not collide.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The finally block deletes the folder recursively, even when an assert fails partway
            // through.
            try
            {
                // Saving a card: its XML is packed alone (DataAdapter.SaveCardToFile).
                string xml = Path.Combine(dir, "FR2L04_12345678_card.xml");
                byte[] data = Encoding.UTF8.GetBytes("<root><SUBJECT><name>Тест</name></SUBJECT></root>");
                File.WriteAllBytes(xml, data);
                string card = Path.Combine(dir, "FR2L04_12345678_card.zip");
                ZipUtils.PackSingleFile(xml, card);

                // Loading it (LoadCardFromFile, the work-folder scan): a zip header, the data and
                // no signatures.
                byte[] zip = File.ReadAllBytes(card);
                Assert.True(DataAdapter.CheckFileHeader(zip));
                // With SplitDataType.All the parts are keyed "Data" and "Signs". An archive
                // without a signature entry has only "Data", so Count is 1.
                Hashtable parts = DataAdapter.SplitData(zip, DataAdapter.SplitDataType.All);
                Assert.Equal(1, parts.Count);
                Assert.Equal(data, (byte[])parts["Data"]);
                Assert.Equal(-1, DataAdapter.GetSignNumbers(card));

                // Signing repacks the same archive with the signatures and the data
                // (FrameReadKey); the old content must not survive.
                string isf = Path.Combine(dir, "FR2L04_12345678_card.isf");
                // The test only requires these bytes to come back unchanged under "Signs" and the
                // sign count to read 1.
                File.WriteAllBytes(isf, new byte[] { 1, 0, 3, 0, 0, 0, 9, 8, 7 });
                File.WriteAllBytes(xml, new byte[] { 60, 114, 47, 62 });
                ZipUtils.PackFiles(new[] { isf, xml }, card);

                Hashtable entries = ZipUtils.ExtractZipFile(File.ReadAllBytes(card));
                Assert.Equal(2, entries.Count);
                parts = DataAdapter.SplitData(File.ReadAllBytes(card), DataAdapter.SplitDataType.All);
                Assert.Equal(new byte[] { 1, 0, 3, 0, 0, 0, 9, 8, 7 }, (byte[])parts["Signs"]);
                Assert.Equal(new byte[] { 60, 114, 47, 62 }, (byte[])parts["Data"]);
                Assert.Equal(1, DataAdapter.GetSignNumbers(card));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Both directions of case difference are covered: mixed case against FOUNDER, and lower
        /// case against Spd.
        /// </summary>
        [Fact]
        public void StringToEnumIgnoresCase()
        {
            // Frames.xml passes roles as "Founder" for SubjectRole.FOUNDER.
            Assert.Equal(SubjectRole.FOUNDER, (SubjectRole)ConversionUtils.StringToEnum("Founder", typeof(SubjectRole)));
            Assert.Equal(SubjectRole.Spd, (SubjectRole)ConversionUtils.StringToEnum("spd", typeof(SubjectRole)));
        }

        /// <summary>
        /// ActualityDate is protected here, as it is on FrameBase, and Date exposes it so the test
        /// can see what SetProperty wrote.
        /// </summary>
        private class FrameWithDate
        {
            protected DateTime? ActualityDate { get; set; }
            public DateTime? Date { get { return ActualityDate; } }
        }

        [Fact]
        public void SetPropertyReachesProtectedActualityDateAndSkipsMissing()
        {
            // EditDictionary hands its date to FrameBase.ActualityDate, which is protected.
            FrameWithDate frame = new FrameWithDate();
            DateTime date = new DateTime(2020, 5, 1);
            // The property is non-public, so this passes only if SetProperty reaches non-public
            // members by name.
            ConversionUtils.SetProperty(frame, "ActualityDate", date);
            Assert.Equal(date, frame.Date);
            Assert.Equal(date, ConversionUtils.GetProperty(frame, "ActualityDate"));
            // FrameData asks every frame for SubjRole; one without it gives null.
            Assert.Null(ConversionUtils.GetProperty(frame, "SubjRole"));
            // The class has no SubjRole property, so this line passes only if setting a missing
            // property does not throw.
            ConversionUtils.SetProperty(frame, "SubjRole", 1);
        }

        private static DomainEntity Entity(double id, string name)
        {
            DomainEntity e = new DomainEntity();
            e.Id = id;
            e.Name = name;
            return e;
        }

        [Fact]
        public void BindableCollectionSortsByColumnAndReportsListChanges()
        {
            // The names are added in neither ascending nor descending order, so the sort has to
            // move items.
            BindableCollection list = new BindableCollection();
            list.Add(Entity(1, "Бета"));
            list.Add(Entity(2, "Альфа"));
            list.Add(Entity(3, "Гама"));
            var events = new List<ListChangedEventArgs>();
            // The handler is attached after the initial adds, so events holds only what the sort,
            // add and remove raise.
            list.ListChanged += (s, e) => events.Add(e);
            IBindingList binding = list;

            // A grid header click: sort by the Name column, descending.
            PropertyDescriptor name = list.GetItemProperties(null).Find("Name", true);
            binding.ApplySort(name, ListSortDirection.Descending);
            // Descending by the Cyrillic alphabet: Г before Б before А. ToString returns each
            // item's name.
            Assert.Equal(new[] { "Гама", "Бета", "Альфа" }, new[] { list[0].ToString(), list[1].ToString(), list[2].ToString() });
            Assert.True(binding.IsSorted);
            Assert.Same(name, binding.SortProperty);
            Assert.Equal(ListSortDirection.Descending, binding.SortDirection);
            Assert.Contains(events, e => e.ListChangedType == ListChangedType.Reset);
            // The index is taken in sorted order: Альфа is last, at index 2.
            Assert.Equal(2, binding.Find(name, "Альфа"));

            // Clearing here makes events[0] the add below.
            events.Clear();
            IDataClass added = Entity(4, "Дельта");
            list.Add(added);
            Assert.Equal(ListChangedType.ItemAdded, events[0].ListChangedType);
            // The new item is appended at index 3, not placed at its sorted position. Descending,
            // Дельта would fall at index 1, between Гама and Бета.
            Assert.Equal(3, events[0].NewIndex);
            list.Remove(added);
            Assert.Equal(ListChangedType.ItemDeleted, events[1].ListChangedType);
            // The deletion reports the index the item had, which is 3.
            Assert.Equal(3, events[1].NewIndex);

            // Removing the sort raises a second Reset, which is events[2] after the add and the
            // delete.
            binding.RemoveSort();
            Assert.False(binding.IsSorted);
            Assert.Equal(ListChangedType.Reset, events[2].ListChangedType);
        }

        [Fact]
        public void ReadFieldsAreFilledAndCopiedWhileWriteFieldsAreReadOnly()
        {
            // A server error is filled through the indexer, as the bridges do; its fields are Read.
            IDataClass error = DataClassFactory.CreateError();
            error["ctl_path"] = "CARD:3.editCode";
            error["err_message"] = "Не заповнено код";
            // The clone must carry a value that was set through the indexer.
            Assert.Equal("Не заповнено код", ((IDataClass)error.Clone())["err_message"]);

            // The error list copies it by Assign and writes its skipping mark back into it.
            var item = new InteractiveErrorListItem(error);
            Assert.Equal("CARD", item.FrameTagValue);
            Assert.Equal(3, item.SubjectRoleInt);
            // Setting Skipping on the item writes 1 back into the original error as the double 1d.
            item.Skipping = 1;
            Assert.Equal(1d, error["skipping"]);

            // A Write field is only written out (a looked-up entry): a grid shows it read-only.
            IDataClassCollection reasons = DCFactory.CreateDataClassCollection();
            reasons.Add(new InterventionReason(1, 2, 3, 4));
            // Wrapping the collection in a bindable one exposes its columns through ITypedList, as
            // a grid would see them.
            PropertyDescriptorCollection columns = ((ITypedList)DCFactory.CreateBindableDataClassCollection(reasons)).GetItemProperties(null);
            // IrTypeEx is a Write field and shows as read-only. IrType stays editable.
            Assert.True(columns.Find("IrTypeEx", true).IsReadOnly);
            Assert.False(columns.Find("IrType", true).IsReadOnly);
        }
    }
}

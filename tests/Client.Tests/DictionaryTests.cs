using System;
using System.IO;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The dictionaries every card reads come from the local cache (ClientCache), opened by
    /// DataAdapter.LogOn on a copy of the shipped Data\dictionaries.mdb.
    /// </summary>
    public class DictionaryTests
    {
        private static string cache;

        private static void logOn()
        {
            if (cache == null)
            {
                // The cache writes into its file, so every run works on a copy.
                cache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "dictionaries.mdb"), cache);
                DCFactory.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DataObjects.xml");
            }
            DataAdapter.CachePath = cache;
            DataAdapter.LogOn();
        }

        [Fact]
        public void EveryDictionaryIsReadFromTheShippedCache()
        {
            logOn();
            Assert.Equal("звичайна", DataAdapter.GetDictInstance("AD_TYPE", 1.0)["name"]);
            Assert.Equal("240", DataAdapter.GetOlfCodeById("1"));
            Assert.Equal("ПРИВАТНА", DataAdapter.GetDictInstance("OWN_TYPE", 10300.0)["name"]);
            Assert.Equal(1, DataAdapter.LoadCountries().Find("name", "УКРАЇНА").Count);
            Assert.Equal("рішення засновників про створення", DataAdapter.LoadDocType("2")["name"]);

            IDataClass kind = DataAdapter.LoadActivityKinds(null).Find("code", "01.11")[0];
            Assert.Equal("01.1", DataAdapter.LoadActivityKinds(null).Find(kind["parent_id"])[0]["code"]);
            Assert.Equal(6, DataAdapter.LoadFinReportParams(null).Find("type_id", 1).Count);

            Constraint zip = DataAdapter.GetConstraint("TO_ADDRESS", "ZIP_CODE");
            Assert.Equal(5, zip.MaxLength);
            Assert.Equal("0123456789", zip.Content);
        }

        [Fact]
        public void AddressEditorWalksRegionDistrictSettlement()
        {
            logOn();
            // FrameAddress: the regions, then the units below the chosen one, level by level.
            IDataClass region = DataAdapter.LoadATUCollection(0, ATULevel.Region).Find("atu_name", "Київська")[0];
            IDataClass district = DataAdapter.LoadATUCollection((double)region["id"], ATULevel.District).Find("atu_name", "Броварський")[0];
            IDataClassCollection settlements = DataAdapter.LoadATUCollection((double)district["id"], ATULevel.Settlement);
            Assert.Equal(2, settlements.Count);
            Assert.Equal("селище міського типу", settlements.Find("atu_name", "Калинівка")[0]["EXTENDED", "atu_type"].ToString());

            // A stored address is shown again through the hierarchy of its unit's name.
            ParamCollection pc = new ParamCollection();
            pc.Add("ATU_ID", "Калинівка");
            IDataClassCollection hierarchy = DataAdapter.LoadATUHierarchy(pc);
            Assert.Equal(new[] { "Київська", "Броварський", "Калинівка" },
                new[] { hierarchy[0]["atu_name"], hierarchy[1]["atu_name"], hierarchy[2]["atu_name"] });
            // The same hierarchy from the unit itself (its numeric id), and the units above a name
            // that the address line shows.
            Assert.Equal(3, DataAdapter.LoadATUHierarchy(settlements.Find("atu_name", "Калинівка")[0]).Count);
            Assert.Equal("Київська", ((IDataClass)DataAdapter.LoadATU("Калинівка")["Level1"])["atu_name"]);
        }

        [Fact]
        public void MissingEntriesLeaveTheCacheWhole()
        {
            logOn();
            // A domain or a level the cache lacks gives an empty list (the cache then tries to
            // refill and rewrite it) and must not cost the other entries.
            Assert.Equal(0, DataAdapter.LoadDomainDictionary("NO_SUCH_DOMAIN", null).Count);
            Assert.Equal(0, DataAdapter.LoadATUCollection(11, ATULevel.Settlement).Count);
            Assert.Equal(4, DataAdapter.LoadDomainDictionary("SUPERIOR_MANAGEMENT", null).Count);
            Assert.Equal(2, DataAdapter.LoadATUCollection(22, ATULevel.Settlement).Count);
        }

        [Fact]
        public void DictionariesFollowTheActualityDateAndTheSubjectRole()
        {
            logOn();
            // The closed joint-stock company form ended on 2011-04-29.
            Assert.Equal(6, DataAdapter.LoadDomainDictionary("OLF_TYPE", new DateTime(2011, 4, 29)).Count);
            Assert.Equal(5, DataAdapter.LoadDomainDictionary("OLF_TYPE", new DateTime(2011, 4, 30)).Count);
            // A head's name has its own rule; other roles fall back to the rule of the tag.
            Assert.Equal(3, DataAdapter.GetConstraint("FIRST_MIDDLE_NAME", (int)SubjectRole.Boss).MinLength);
            Assert.Equal(1, DataAdapter.GetConstraint("FIRST_MIDDLE_NAME", (int)SubjectRole.SIGNER).MinLength);
        }
    }
}

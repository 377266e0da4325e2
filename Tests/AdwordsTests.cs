/*
 * Checks that C_Adwords.SynchronizeAdwords leaves only one row visible in the ad table's default
 * view: the row for one of the client's product codes that is enabled, dated around now, and whose
 * listed file is already in the folder.
 */
using System;
using System.Data;
using System.IO;
using C_QuasaRo;
using C_QuasaRoPublic;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class AdwordsTests
    {
        [Fact]
        public void SynchronizeAdwords_KeepsTheRowsForThisProductAndDateWhoseFilesAreHere()
        {
            // The client's codes are DSFA and DSFB, so the ",XYZ," row belongs to another product.
            var client = new C_QuasaRoClientPublic(this, "DSFA,DSFB", "http://www.evralia.example/");
            string folder = Path.Combine(Path.GetTempPath(), "dsf-ads-" + Guid.NewGuid().ToString("N"));
            var table = new DataTable("ROW");
            foreach (string column in new[] { "Name", "Url", "Files", "ApplicationCode", "LicenseType", "VersionFrom", "VersionTo", "DateFrom", "DateTo", "Language", "Country", "Enabled" })
                table.Columns.Add(column);
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyyMMddHHmmss");
            string tomorrow = DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss");
            // The ad's file is already here with its size, and dated on an afternoon.
            Directory.CreateDirectory(Path.Combine(folder, "current"));
            // Three bytes match the size 3 in the row's Files value "ad.png,3,<date>".
            File.WriteAllBytes(Path.Combine(folder, "current", "ad.png"), new byte[3]);
            string afternoon = DateTime.Today.AddDays(-1).AddHours(15).ToString("yyyyMMddHHmmss");
            table.Rows.Add("current", "http://ads.example", "ad.png,3," + afternoon, ",DSFA,", "", "", "", yesterday, tomorrow, "", "", "True");
            // Each of these rows fails one condition: another product, a date range long past, or
            // Enabled set to False.
            table.Rows.Add("otherProduct", "http://ads.example", null, ",XYZ,", "", "", "", yesterday, tomorrow, "", "", "True");
            table.Rows.Add("expired", "http://ads.example", null, ",DSFA,", "", "", "", "20000101000000", "20000201000000", "", "", "True");
            table.Rows.Add("disabled", "http://ads.example", null, ",DSFA,", "", "", "", yesterday, tomorrow, "", "", "False");
            var dataSet = new DataSet("DATASET");
            dataSet.Tables.Add(table);

            using (var adwords = new C_Adwords())
            {
                adwords.StatValue = new C_AppInfo(this, client).StatValue;
                Assert.True(adwords.SynchronizeAdwords(dataSet, folder, false));
            }

            DataView view = table.DefaultView;
            Assert.Equal(1, view.Count);
            Assert.Equal("current", view[0]["Name"]);
            // The temporary folder is removed only when every assertion has passed.
            Directory.Delete(folder, true);
        }
    }
}

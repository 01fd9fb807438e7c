using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using LeoCalc;

// The shipped scripts DataBase/*.sql, made into fresh databases and read with the program's own
// queries. Every test that points GlobalFunction.SetDBPath somewhere shares this collection.
[Collection("Databases")]
public class DatabaseScriptsTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "dbscripts-" + Guid.NewGuid().ToString("N"));

    public DatabaseScriptsTests()
    {
        GlobalFunction.SetDBPath = folder;
    }

    public void Dispose()
    {
        GlobalFunction.SetDBPath = null;
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void CategoryOneHasQuestionsWhoseHouseAndPlanetListsAreNumbers()
    {
        ArrayList categories = new ArrayList();
        GlobalFunction.GetCategoryFromHMaster(ref categories, 0);
        Assert.Equal("General", categories[0]);

        // The columns MainWindow's question table has.
        DataTable questions = new DataTable();
        questions.Columns.AddRange(new[] { new DataColumn("Sno_Cat", typeof(int)), new DataColumn("Sno_Ques", typeof(int)), new DataColumn("Category", typeof(string)), new DataColumn("Question", typeof(string)), new DataColumn("House", typeof(string)), new DataColumn("Planet", typeof(string)) });
        GlobalFunction.GetQuestionsFromHMaster(1, ref questions, 0);
        DataRow first = questions.Select("sno_cat=1 and Sno_Ques=1")[0];
        Assert.Same(first, questions.Rows[0]);
        Assert.All(first["House"].ToString().Split(',').Concat(first["Planet"].ToString().Split(',')), n => Convert.ToByte(n));
    }

    [Fact]
    public void TheSelectedColourSchemeHoldsEightyTwoColours()
    {
        DataRow selected = DBModule.GetDataTable("select * from colormaster", "LeoMaster", true).Rows.Cast<DataRow>()
            .First(r => r["SchSelected"].ToString() == "True");
        string value = DBModule.GetDataTable("select schvalue from colormaster where schname like '" + selected["SchName"] + "'", "LeoMaster", true).Rows[0]["schvalue"].ToString();
        string[] colours = value.Split('$');
        Assert.Equal(82, colours.Length);
        Assert.All(colours, c => Assert.Equal(3, c.Split('#').Select(p => Convert.ToByte(p)).Count()));
    }

    [Fact]
    public void EveryLanguageHasAStandardFontSchemeOfTwentySevenFonts()
    {
        foreach (string language in new[] { "English", "Hindi", "Gujarati", "Tamil", "Bengali", "Oriya" })
        {
            Assert.Equal("Standard", DBModule.GetDataTable("Select schname from fontmaster where schlang='" + language + "' and schselect>=1 order by schselect", "LeoMaster", true).Rows[0][0]);
            string[] fonts = DBModule.GetDataTable("select schval from fontmaster where Schname='Standard' and schlang='" + language + "'", "LeoMaster", true).Rows[0][0].ToString().Split('$');
            Assert.Equal(27, fonts.Length);
            Assert.All(fonts, f => { string[] parts = f.Split('#'); Convert.ToDouble(parts[1]); Convert.ToInt32(parts[2]); });
        }
    }

    [Fact]
    public void EachProductHasAnOrderWhoseSourceIsInOrdersApi()
    {
        foreach (var order in new[] { "112920", "112921", "112922", "112923" }.Zip(new[] { "web-freekundliweb", "web-freematching", "web-freenumerology", "web-freelalkitab" }, (n, p) => new { n, p }))
        {
            string[] fields = DBModule.GetDataTable("select horostring from FreeClientOrderDetails where orderno='" + order.n + "'", "LeoStar", false)
                .Rows[0][0].ToString().Split(new[] { "#;$" }, StringSplitOptions.None);
            Assert.Equal(36, fields.Length);
            Assert.Equal(order.p, fields[3]);
            Assert.Single(fields[17]);
            Assert.Single(fields[30]);
            Assert.Equal(1L, DBModule.GetExecuteScalar("select count(*) from orders_api where code='" + fields[2] + "'", "payjalvano", false));
        }
        Assert.Equal("Special-Book", DBModule.GetDataTable("select * from orders_api where code='JalvaNo-Web'", "payjalvano", false).Rows[0]["printingstylename"]);
    }

    [Fact]
    public void EveryChartOfTheStylesHasItsDesignLayoutAndBorder()
    {
        foreach (string style in new[] { "Special", "Classic" })
        {
            DataTable styles = DBModule.GetDataTable("Select * from StyleMaster where style like '" + style + "' and DisplayFlag>=0", "LeoMaster", true);
            Assert.Equal(new[] { "Bengali", "Loshu", "North", "Oriya", "Shannadi", "South", "SriLankan", "Sudarshan", "Triptaki", "Western" },
                styles.Rows.Cast<DataRow>().Select(r => r["DesignName"].ToString()).OrderBy(n => n).ToArray());
            foreach (DataRow row in styles.Rows)
            {
                DataTable design = DBModule.GetDataTable("Select * from ChartDesign where chartStyle like '" + row["Chart"] + "' and DesignName like '" + row["DesignName"] + "' order by ObjectSeq", "ChartMaster", false);
                Assert.Equal(0L, design.Rows[0]["ObjectSeq"]);
                Assert.NotEmpty(DBModule.GetDataTable("Select * from ChartPopMaster where PopulationName like '" + design.Rows[0]["PopulationName"] + "' and LanguageCode=0 order by PopulationNo", "ChartMaster", false).Rows);
                string border = (row["BorderType"].ToString() == "Circle" ? "Circle-" : "") + row["BorderName"].ToString().Replace(".png", "");
                Assert.NotEmpty(DBModule.GetDataTable("Select * from BorderDesign where BorderName like '" + border + "'", "ChartMaster", false).Rows);
                if (!row["BorderName"].ToString().EndsWith(".png"))
                {
                    Assert.NotEmpty(DBModule.GetDataTable("Select * from FrameDesign where DesignName like '" + border + "' order by ObjectSeq", "ChartMaster", false).Rows);
                }
            }
        }
        Assert.NotEmpty(DBModule.GetDataTable("Select * from BorderDesign where BorderName like 'None'", "ChartMaster", false).Rows);
        // The renderers read one row per slot, so a layout for n slots must hold n rows.
        Assert.Equal(0L, DBModule.GetExecuteScalar("select count(*) from (select count(*) n, Population from ChartPopMaster group by PopulationName, HouseNo, Population) where n<>Population", "ChartMaster", false));
    }
}

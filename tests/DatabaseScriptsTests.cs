/*
 * Each test gets its own temporary folder as the program's database path, queries the databases
 * there through DBModule and GlobalFunction, and checks the shape of what comes back: the question
 * categories, the colour and font schemes, the free client orders, the chart styles with their
 * layouts and borders, and the smallest chart text size. The constructor sets the static
 * GlobalFunction.SetDBPath before any query, and Dispose clears it and deletes the folder, so
 * every query in a test reads that test's folder.
 */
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
    /// <summary>
    /// xUnit builds a new instance for each test, so the new GUID gives every test a folder of its
    /// own.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "dbscripts-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// SetDBPath is static, so it is shared by all tests; xUnit runs the tests of one collection
    /// one after another, so no other test in the collection can move the path during a test.
    /// </summary>
    public DatabaseScriptsTests()
    {
        GlobalFunction.SetDBPath = folder;
    }

    /// <summary>
    /// The path is cleared before the folder is deleted, so nothing later reads from a folder that
    /// is gone; the Exists check covers a test that never created the folder.
    /// </summary>
    public void Dispose()
    {
        GlobalFunction.SetDBPath = null;
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    // The program's query with its values as parameters @p1, @p2, ...
    private static DataTable Query(string sql, string database, params object[] values)
    {
        // The parameter names are built from the zero-based index plus one, so the values
        // ("English", 5) give the names ("@p1", "@p2").
        return DBModule.GetDataTable(sql, values.Select((v, i) => "@p" + (i + 1)).ToArray(), values, database);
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
        // The Same assertion makes question 1 of category 1 the first row of the filled table, not
        // merely a row somewhere in it.
        DataRow first = questions.Select("sno_cat=1 and Sno_Ques=1")[0];
        Assert.Same(first, questions.Rows[0]);
        // Convert.ToByte throws on text that is not a whole number from 0 to 255, which fails the
        // test; an empty list splits to one "" and fails too.
        Assert.All(first["House"].ToString().Split(',').Concat(first["Planet"].ToString().Split(',')), n => Convert.ToByte(n));
    }

    [Fact]
    public void TheSelectedColourSchemeHoldsEightyTwoColours()
    {
        // First throws when no scheme is marked selected; a true flag reads back as the string
        // "True".
        DataRow selected = DBModule.GetDataTable("select * from colormaster", "LeoMaster", true).Rows.Cast<DataRow>()
            .First(r => r["SchSelected"].ToString() == "True");
        string value = Query("select schvalue from colormaster where schname like @p1", "LeoMaster", selected["SchName"]).Rows[0]["schvalue"].ToString();
        string[] colours = value.Split('$');
        // For example, an entry "255#0#128" splits into three bytes; an entry with a part above
        // 255 or a missing part fails.
        Assert.Equal(82, colours.Length);
        Assert.All(colours, c => Assert.Equal(3, c.Split('#').Select(p => Convert.ToByte(p)).Count()));
    }

    [Fact]
    public void EveryLanguageHasAStandardFontSchemeOfTwentySevenFonts()
    {
        foreach (string language in new[] { "English", "Hindi", "Gujarati", "Tamil", "Bengali", "Oriya" })
        {
            Assert.Equal("Standard", Query("Select schname from fontmaster where schlang=@p1 and schselect>=1 order by schselect", "LeoMaster", language).Rows[0][0]);
            string[] fonts = Query("select schval from fontmaster where Schname='Standard' and schlang=@p1", "LeoMaster", language).Rows[0][0].ToString().Split('$');
            Assert.Equal(27, fonts.Length);
            // An entry with fewer than three '#' parts throws IndexOutOfRangeException; part 1
            // must parse as a double and part 2 as an integer.
            Assert.All(fonts, f => { string[] parts = f.Split('#'); Convert.ToDouble(parts[1]); Convert.ToInt32(parts[2]); });
        }
    }

    [Fact]
    public void EachProductHasAnOrderWhoseSourceIsInOrdersApi()
    {
        // Zip pairs each order number with the product code at the same position.
        foreach (var order in new[] { "112920", "112921", "112922", "112923" }.Zip(new[] { "web-freekundliweb", "web-freematching", "web-freenumerology", "web-freelalkitab" }, (n, p) => new { n, p }))
        {
            string[] fields = Query("select horostring from FreeClientOrderDetails where orderno=@p1", "LeoStar", order.n)
                .Rows[0][0].ToString().Split(new[] { "#;$" }, StringSplitOptions.None);
            Assert.Equal(36, fields.Length);
            Assert.Equal(order.p, fields[3]);
            // Assert.Single on a string checks that the field is exactly one character long.
            Assert.Single(fields[17]);
            Assert.Single(fields[30]);
            Assert.Single(Query("select * from orders_api where code=@p1", "payjalvano", fields[2]).Rows);
        }
        Assert.Equal("Special-Book", DBModule.GetDataTable("select * from orders_api where code='JalvaNo-Web'", "payjalvano", false).Rows[0]["printingstylename"]);
    }

    [Fact]
    public void EveryChartOfTheStylesHasItsDesignLayoutAndBorder()
    {
        foreach (string style in new[] { "Special", "Classic" })
        {
            DataTable styles = Query("Select * from StyleMaster where style like @p1 and DisplayFlag>=0", "LeoMaster", style);
            // The names are sorted before the comparison, so row order does not matter, but
            // exactly these ten designs must be present, each of them once.
            Assert.Equal(new[] { "Bengali", "Loshu", "North", "Oriya", "Shannadi", "South", "SriLankan", "Sudarshan", "Triptaki", "Western" },
                styles.Rows.Cast<DataRow>().Select(r => r["DesignName"].ToString()).OrderBy(n => n).ToArray());
            foreach (DataRow row in styles.Rows)
            {
                DataTable design = Query("Select * from ChartDesign where chartStyle like @p1 and DesignName like @p2 order by ObjectSeq", "ChartMaster", row["Chart"], row["DesignName"]);
                // The expected value is 0L because Assert.Equal compares it with the boxed cell
                // value, which must be a long for the two to be equal.
                Assert.Equal(0L, design.Rows[0]["ObjectSeq"]);
                Assert.NotEmpty(Query("Select * from ChartPopMaster where PopulationName like @p1 and LanguageCode=0 order by PopulationNo", "ChartMaster", design.Rows[0]["PopulationName"]).Rows);
                // For example, BorderType "Circle" with BorderName "Ring.png" looks up
                // "Circle-Ring"; a name without ".png" also needs FrameDesign rows under the same
                // name.
                string border = (row["BorderType"].ToString() == "Circle" ? "Circle-" : "") + row["BorderName"].ToString().Replace(".png", "");
                Assert.NotEmpty(Query("Select * from BorderDesign where BorderName like @p1", "ChartMaster", border).Rows);
                if (!row["BorderName"].ToString().EndsWith(".png"))
                {
                    Assert.NotEmpty(Query("Select * from FrameDesign where DesignName like @p1 order by ObjectSeq", "ChartMaster", border).Rows);
                }
            }
        }
        Assert.NotEmpty(DBModule.GetDataTable("Select * from BorderDesign where BorderName like 'None'", "ChartMaster", false).Rows);
        // The renderers read one row per slot, so a layout for n slots must hold n rows.
        Assert.Equal(0L, DBModule.GetExecuteScalar("select count(*) from (select count(*) n, Population from ChartPopMaster group by PopulationName, HouseNo, Population) where n<>Population", "ChartMaster", false));
    }

    // The texts LeoChart places from the shipped layouts, sized as its renderers size them.
    [Fact]
    public void EveryLayoutTextHasAReadableSizeWithEveryFontScheme()
    {
        // LeoChart: (row FontSize + ChartSetInfo.Font10Size - AppState.ChartSizeValue) x scale,
        // with AppState.ChartSizeValue 16 and Font10 the tenth font of the scheme.
        const int ChartSizeValue = 16;
        // Only the smallest FontSize of all layouts is checked, since it gives the smallest text
        // for each scheme.
        long smallest = Convert.ToInt64(DBModule.GetExecuteScalar("select min(FontSize) from ChartPopMaster", "ChartMaster", false));
        DataTable schemes = DBModule.GetDataTable("select SchVal from fontmaster", "LeoMaster", true);
        foreach (DataRow row in schemes.Rows)
        {
            // Index 9 is the tenth font, and '#' part 1 is its size; for example, a smallest
            // FontSize of 4 with a Font10 size of 18 gives 4 + 18 - 16 = 6 points, which just
            // passes.
            double font10 = Convert.ToDouble(row["SchVal"].ToString().Split('$')[9].Split('#')[1]);
            Assert.True(smallest + font10 - ChartSizeValue >= 6, "text of " + (smallest + font10 - ChartSizeValue) + " points");
        }
        // With no schemes the loop checks nothing, so this makes sure at least one scheme was
        // tested.
        Assert.NotEmpty(schemes.Rows.Cast<DataRow>());
    }
}

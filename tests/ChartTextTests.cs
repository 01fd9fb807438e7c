using System;
using System.Data;
using System.IO;
using System.Linq;
using LeoCalc;
using Xunit;

// The texts LeoChart places from the shipped layouts, sized as its renderers size them.
[Collection("Databases")]
public class ChartTextTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "charttext-" + Guid.NewGuid().ToString("N"));

    public ChartTextTests()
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
    public void EveryLayoutTextHasAReadableSizeWithEveryFontScheme()
    {
        // LeoChart: (row FontSize + ChartSetInfo.Font10Size - AppState.ChartSizeValue) x scale,
        // with AppState.ChartSizeValue 16 and Font10 the tenth font of the scheme.
        const int ChartSizeValue = 16;
        long smallest = Convert.ToInt64(DBModule.GetExecuteScalar("select min(FontSize) from ChartPopMaster", "ChartMaster", false));
        DataTable schemes = DBModule.GetDataTable("select SchVal from fontmaster", "LeoMaster", true);
        foreach (DataRow row in schemes.Rows)
        {
            double font10 = Convert.ToDouble(row["SchVal"].ToString().Split('$')[9].Split('#')[1]);
            Assert.True(smallest + font10 - ChartSizeValue >= 6, "text of " + (smallest + font10 - ChartSizeValue) + " points");
        }
        Assert.NotEmpty(schemes.Rows.Cast<DataRow>());
    }
}

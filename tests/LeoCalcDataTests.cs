/*
 * Tests of the database lookups behind LoadCategoryValues. Each test points
 * GlobalFunction.SetDBPath at its own new temp folder and builds a LeoMaster database there from
 * SQL text. Dispose puts back the old path and deletes the folder. It also restores the
 * LeoMaster.sql script beside the program, bytes and write time, or deletes it if none existed.
 * The last test clears the path to check the folder chosen on first access.
 */
using System;
using System.IO;
using LeoCalc;
using Xunit;

// GlobalFunction.SetDBPath and the scripts beside the program are shared by the whole process,
// so every test that touches a database runs in this one collection.
[Collection("Databases")]
public class LeoCalcDataTests : IDisposable
{
    /// <summary>
    /// Columns in the order the INSERTs below fill them: category, language code, default flag, the
    /// name looked up, the text returned, the two texts given through out parameters, and a comma
    /// list split into fields.
    /// </summary>
    private const string Table = "CREATE TABLE Prediction (category INTEGER, SchLangCode INTEGER, IsDefault INTEGER, f3 TEXT, value TEXT, AOCS TEXT, AOFS TEXT, f2 TEXT);";
    private static readonly string ScriptFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase");
    private static readonly string Script = Path.Combine(ScriptFolder, "LeoMaster.sql");

    private readonly string folder = Path.Combine(Path.GetTempPath(), "leocalc-" + Guid.NewGuid().ToString("N"));
    private readonly string savedPath = GlobalFunction.SetDBPath;
    /// <summary>
    /// Read at construction, before any test rewrites the script; null tells Dispose there was no
    /// script, so the one a test wrote is deleted.
    /// </summary>
    private readonly byte[] savedScript = File.Exists(Script) ? File.ReadAllBytes(Script) : null;
    private readonly DateTime savedScriptTime = File.Exists(Script) ? File.GetLastWriteTimeUtc(Script) : default(DateTime);

    public LeoCalcDataTests()
    {
        Directory.CreateDirectory(folder);
        // From here every database call in the test opens files in the temp folder, not beside the
        // program.
        GlobalFunction.SetDBPath = folder;
    }

    public void Dispose()
    {
        GlobalFunction.SetDBPath = savedPath;
        Directory.Delete(folder, true);
        if (savedScript == null)
        {
            File.Delete(Script);
        }
        else
        {
            File.WriteAllBytes(Script, savedScript);
            // The write time is put back along with the bytes, so the file is left as it was
            // found.
            File.SetLastWriteTimeUtc(Script, savedScriptTime);
        }
    }

    // A database the test makes itself: an empty file is an empty SQLite database.
    private void MakeLeoMaster(string sql)
    {
        File.WriteAllBytes(Path.Combine(folder, "LeoMaster.db"), new byte[0]);
        DBModule.GetExecuteNonQuery(sql, "LeoMaster", true);
    }

    private void WriteScript(string sql)
    {
        Directory.CreateDirectory(ScriptFolder);
        if (sql == null)
        {
            File.Delete(Script);
        }
        else
        {
            File.WriteAllText(Script, sql);
        }
    }

    [Fact]
    public void LoadCategoryValuesReadsTheLanguageRow()
    {
        MakeLeoMaster(Table +
            "INSERT INTO Prediction VALUES (3, 2, 0, 'Sun''s house', 'Gujarati text', 'cs', 'fs', '1,4,7');" +
            "INSERT INTO Prediction VALUES (3, 0, 1, 'Sun''s house', 'Default text', 'dcs', 'dfs', '9');");

        // The language-2 row wins over the default row; the name stored with a doubled quote in
        // SQL is found by the pattern "Sun's%".
        string value = AngleTimeUtils.LoadCategoryValues(3, "Sun's%", 2, "Prediction", out string aocs, out string aofs, out string[] fields);

        Assert.Equal("Gujarati text", value);
        Assert.Equal("cs", aocs);
        Assert.Equal("fs", aofs);
        Assert.Equal(new[] { "1", "4", "7" }, fields);
    }

    [Fact]
    public void LoadCategoryValuesFallsBackToTheDefaultRowThenToEmptyTexts()
    {
        MakeLeoMaster(Table +
            "INSERT INTO Prediction VALUES (3, 2, 0, 'Moon', 'Gujarati text', 'cs', 'fs', '1');" +
            "INSERT INTO Prediction VALUES (3, 0, 1, 'Sun', 'Default text', 'dcs', 'dfs', '9,2');");

        // No row has language 4, so the IsDefault row answers, and lower-case "sun" still finds
        // "Sun".
        string value = AngleTimeUtils.LoadCategoryValues(3, "sun", 4, "Prediction", out string aocs, out string aofs, out string[] fields);
        Assert.Equal("Default text", value);
        Assert.Equal("dcs", aocs);
        Assert.Equal("dfs", aofs);
        Assert.Equal(new[] { "9", "2" }, fields);

        // Category 5 has no rows at all: both texts are empty and fields holds four "2" entries.
        value = AngleTimeUtils.LoadCategoryValues(5, "Sun", 2, "Prediction", out aocs, out aofs, out fields);
        Assert.Equal("", value);
        Assert.Equal("", aocs + aofs);
        Assert.Equal(new[] { "2", "2", "2", "2" }, fields);
    }

    // App's start-up update of LeoStar runs before MainWindow, which sets SetDBPath only while it
    // is null: the first access must fix the folder so that both use the same files.
    [Fact]
    public void TheFirstAccessFixesTheFolderBesideTheProgram()
    {
        string made = Path.Combine(ScriptFolder, "LeoMaster.db");
        byte[] existing = File.Exists(made) ? File.ReadAllBytes(made) : null;
        // Any database already beside the program is kept aside and removed, so the test can see
        // one being made from the script; finally puts it back.
        File.Delete(made);
        WriteScript(Table);
        // Null copies the state before MainWindow runs.
        GlobalFunction.SetDBPath = null;
        try
        {
            AngleTimeUtils.LoadCategoryValues(1, "x", 0, "Prediction", out _, out _, out _);

            Assert.Equal(ScriptFolder, GlobalFunction.SetDBPath);
            Assert.True(File.Exists(made));
        }
        finally
        {
            File.Delete(made);
            if (existing != null)
            {
                File.WriteAllBytes(made, existing);
            }
        }
    }
}

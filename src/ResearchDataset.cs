/*
 * A plain holder for one research query's settings, its loaded measurements and its result table,
 * with no behaviour of its own. Fields with initializers get their defaults here. Every other
 * reference field, including Options, FilterText, SortText, the Measure arrays and ResultTable,
 * starts null, and the remaining numbers and flags start at zero or false.
 */
#pragma warning disable 1591

public sealed class ResearchDataset
{
    public string ResearchGroup = "Research-New";

    public string LongevityField = "Ev_Longevity";

    public string LongevityLabel = "Longevity";

    /// <summary>
    /// The query reads rows that have a longevity value and a non-empty subdirdetail; its column
    /// name matches LongevityField.
    /// </summary>
    public string LongevityQuery = "select * from leopalmdata where  Ev_Longevity  IS NOT NULL and subdirdetail<>''";

    public string Subfolder = "";

    public string DetailFilter = "";

    public global::SolvoTix.ResearchGenderEnum GenderFilter = global::SolvoTix.ResearchGenderEnum.All;

    public global::ResearchOptions Options;

    /// <summary>
    /// Toggle01 to Toggle23 start false, while Toggle24 to Toggle40 start true.
    /// </summary>
    public bool Toggle01;

    public bool Toggle02;

    public bool Toggle03;

    public bool Toggle04;

    public bool Toggle05;

    public bool Toggle06;

    public bool Toggle07;

    public bool Toggle08;

    public bool Toggle09;

    public bool Toggle10;

    public bool Toggle11;

    public bool Toggle12;

    public bool Toggle13;

    public bool Toggle14;

    public bool Toggle15;

    public bool Toggle16;

    public bool Toggle17;

    public bool Toggle18;

    public bool Toggle19;

    public bool Toggle20;

    public bool Toggle21;

    public bool Toggle22;

    public bool Toggle23;

    public string FilterText;

    public string SortText;

    public int PageSize;

    public bool ShowTotals;

    public bool ShowAverages;

    /// <summary>
    /// PageSize and PageIndex both start at 0.
    /// </summary>
    public int PageIndex;

    /// <summary>
    /// Each instance gets its own three-element array, but the field is public, so assigning it to
    /// another field or object shares the same array by reference.
    /// </summary>
    public string[] DegreeCodes = new string[]
    {
        "MD",
        "AD",
        "PD"
    };

    public bool Toggle24 = true;

    public bool Toggle25 = true;

    public bool Toggle26 = true;

    public bool Toggle27 = true;

    public bool Toggle28 = true;

    public bool Toggle29 = true;

    public bool Toggle30 = true;

    public bool Toggle31 = true;

    public bool Toggle32 = true;

    public bool Toggle33 = true;

    public bool Toggle34 = true;

    public bool Toggle35 = true;

    public bool Toggle36 = true;

    public bool Toggle37 = true;

    public bool Toggle38 = true;

    public bool Toggle39 = true;

    public bool Toggle40 = true;

    /// <summary>
    /// Two int slots, both 0 until set.
    /// </summary>
    public int[] RangeBounds = new int[2];

    /// <summary>
    /// Every measure array is null until assigned, and a jagged array needs each level allocated on
    /// its own: reading Measure05[i][j] needs both Measure05 and Measure05[i] to be non-null.
    /// </summary>
    public string[] Measure01;

    public byte[] Measure02;

    /// <summary>
    /// DateTime is a value type, so once this array is allocated each element starts as
    /// DateTime.MinValue, unlike string arrays, whose elements start null.
    /// </summary>
    public global::System.DateTime[] Measure03;

    public string[] Measure04;

    public double[][] Measure05;

    public string[] Measure06;

    public byte[][] Measure07;

    public byte[][] Measure08;

    public byte[][] Measure09;

    public byte[][] Measure10;

    public byte[][] Measure11;

    public byte[][] Measure12;

    public byte[][] Measure13;

    public byte[][] Measure14;

    public int[] Measure15;

    public double[] Measure16;

    public double[] Measure17;

    public int[][] Measure18;

    public int[][] Measure19;

    public int[] Measure20;

    public int[] Measure21;

    public int[][] Measure22;

    public int[] Measure23;

    public int[] Measure24;

    public int[][] Measure25;

    public int[] Measure26;

    public int[] Measure27;

    public int[][] Measure28;

    public int[][] Measure29;

    public int[][] Measure30;

    public int[][] Measure31;

    public double[] Measure32;

    public int[][] Measure33;

    public int[][][] Measure34;

    public double[] Measure35;

    public int[][] Measure36;

    /// <summary>
    /// Five levels deep: reading Measure37[a][b][c][d][e] needs the four outer levels allocated,
    /// and a null at any level throws NullReferenceException.
    /// </summary>
    public int[][][][][] Measure37;

    public int[][][][][] Measure38;

    public double[][] Measure39;

    public double[][] Measure40;

    public double[][] Measure41;

    public double[][][] Measure42;

    public double[][][] Measure43;

    public double[][][][] Measure44;

    public double[] Measure45;

    public double[] Measure46;

    public double[] Measure47;

    public double[] Measure48;

    public double[] Measure49;

    public double[][] Measure50;

    public double[][][][] Measure51;

    public double[][][][] Measure52;

    public double[][][][] Measure53;

    public double[][][][] Measure54;

    public double[][][][] Measure55;

    public double[][][][] Measure56;

    public double[][][][] Measure57;

    public double[][][][] Measure58;

    public double[][][][] Measure59;

    public double[][][][] Measure60;

    public double[][][][] Measure61;

    public double[][][][] Measure62;

    public double[][][][] Measure63;

    public double[][][] Measure64;

    public double[][][] Measure65;

    public double[][][] Measure66;

    public double[][][] Measure67;

    public double[][][] Measure68;

    public double[][][] Measure69;

    public double[][][] Measure70;

    public double[][][] Measure71;

    public double[][][] Measure72;

    public double[][][] Measure73;

    public double[][][] Measure74;

    public double[][][] Measure75;

    public double[][][] Measure76;

    public double[][][] Measure77;

    public double[][][] Measure78;

    public double[][][][] Measure79;

    public double[][][][] Measure80;

    public double[][][] Measure81;

    /// <summary>
    /// Measure82 and Measure83 are plain ints that start at 0.
    /// </summary>
    public int Measure82;

    public int Measure83;

    /// <summary>
    /// An array of dictionaries; each element is null until a dictionary is placed in it.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, string>[] Measure84;

    public global::System.DateTime[] Measure85;

    public double[][] Measure86;

    public byte[][] Measure87;

    public byte[][] Measure88;

    public byte[][] Measure89;

    public byte[][] Measure90;

    public byte[][] Measure91;

    public double[][] Measure92;

    public int[] Measure93;

    public double[] Measure94;

    public int[][] Measure95;

    public int[][] Measure96;

    public double[] Measure97;

    public int[][] Measure98;

    public int[][][] Measure99;

    public double[] Measure100;

    public int[][] Measure101;

    /// <summary>
    /// Null until assigned, like the measure arrays.
    /// </summary>
    public global::System.Data.DataTable ResultTable;
}

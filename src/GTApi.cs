/*
 * Binds a native printer library and GDI through P/Invoke. GTDATA and GTOPTION are the sequential,
 * byte-packed structures exchanged with the library, and GTApi exposes its entry points as static
 * methods that return int status codes. Most methods are bare extern declarations, so a missing
 * library or entry point surfaces as an exception. CheckStatus, PrintBitmap and PrintFile catch
 * any exception and return -2001 or -1999 instead. Several overloads only forward to an extern
 * with a default last argument. PrintBitmap and PrintFile turn the image rectangle's size into
 * inclusive edge coordinates before the call, and PrintBitmap frees the GDI bitmap it creates.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 removes all padding, so the native layout is the field sizes in declaration order;
/// reordering, adding or retyping any field shifts every later offset the library reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1), Serializable]
public struct GTDATA
{
    /// <summary>
    /// JobNameLen, DateTimeLen and PlatenSizeLen equal the SizeConst literals below, but those
    /// attributes do not reference them, so changing one means changing the other by hand.
    /// </summary>
    public const int FileNameLen = 260;
    public const int JobNameLen = 128;
    public const int PlatenSizeLen = 8;
    public const int DateTimeLen = 20;

    /// <summary>
    /// With no CharSet on the struct, ByValTStr uses the default Ansi set and embeds a fixed inline
    /// buffer of 128 single-byte characters; longer strings are cut short when marshalled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string szJobName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
    public string szDateTime;
    public byte byPrintMethod;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    public string szPlatenSize;
    public byte byInk;
    /// <summary>
    /// Pack = 1 does not shrink this field: a bool in a struct marshals by default as a 4-byte
    /// Win32 BOOL, so each bool field here takes four bytes in the native layout.
    /// </summary>
    public bool bEcoMode;
    public byte byQuality;
    public byte byResolution;
    public byte byHighlight;
    public byte byMask;
    public byte byInkVolume;
    public byte byDoublePrint;
    public int uiTime;
    public int uiWhiteness;
    public bool bFastMode;
    public bool bDivide;
    public byte byDivideSpan;
    public bool bPause;
    public byte byPauseSpan;
    public bool bMaterialBlack;
    public bool bMultiple;
    public bool bTransColor;
    public int colorTrans;
    public byte byTolerance;
    public byte byMinWhite;
    public byte byChoke;
    public byte bySaturation;
    public byte byBrightness;
    public byte byContrast;
    public int iCyanBalance;
    public int iMagentaBalance;
    public int iYellowBalance;
    public int iBlackBalance;
    public bool bUniPrint;
    public int uiInkColor;
    public int uiInkWhite;
    public int uiCopies;

    /// <summary>
    /// C# structs here cannot declare a parameterless constructor, so this one takes an int whose
    /// value is never read; new GTDATA(0) fills in the defaults, while default(GTDATA) leaves all
    /// three strings null.
    /// </summary>
    public GTDATA(int dummy)
    {
        szJobName = "";
        szDateTime = "";
        byPrintMethod = 0;
        szPlatenSize = "";
        byInk = 0;
        bEcoMode = false;
        // Only byQuality and byDoublePrint start at 1; every other field starts at zero, false or
        // an empty string.
        byQuality = 1;
        byResolution = 0;
        byHighlight = 0;
        byMask = 0;
        byInkVolume = 0;
        byDoublePrint = 1;
        uiTime = 0;
        uiWhiteness = 0;
        bFastMode = false;
        bDivide = false;
        byDivideSpan = 0;
        bPause = false;
        byPauseSpan = 0;
        bMaterialBlack = false;
        bMultiple = false;
        bTransColor = false;
        colorTrans = 0;
        byTolerance = 0;
        byMinWhite = 0;
        byChoke = 0;
        bySaturation = 0;
        byBrightness = 0;
        byContrast = 0;
        iCyanBalance = 0;
        iMagentaBalance = 0;
        iYellowBalance = 0;
        iBlackBalance = 0;
        bUniPrint = false;
        uiInkColor = 0;
        uiInkWhite = 0;
        uiCopies = 0;
    }
}

/// <summary>
/// The printer API's print option structure, passed to the option and image printing functions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1), Serializable]
public struct GTOPTION
{
}

/// <summary>
/// Every native entry point is imported from the same library by name, so the EntryPoint strings
/// must match its exports exactly.
/// </summary>
class GTApi
{
    // [デバイスチェック]
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproCheckStatus")]
    private static extern int _CheckStatus();

    // [デバイスチェック]
    public static int CheckStatus()
    {
        // Any exception from the call, such as a failure to load the library or find the export,
        // is swallowed and reported as -2001.
        try
        {
            return _CheckStatus();
        }
        catch
        {
            return -2001;
        }
    }

    // [デバイスカスタム情報取得]
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetCustom")]
    public static extern int GetCustom();

    // プリンタ列挙
    public delegate Boolean EnumDelegate([MarshalAs(UnmanagedType.LPTStr)]string szItem);
    /// <summary>
    /// The callback receives each printer name as a platform-dependent LPTStr string; the delegate
    /// is kept alive for the duration of this call only.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproEnumPrinters")]
    public static extern int EnumPrinters(EnumDelegate EnumPrinterProc);

    /// <summary>
    /// CharSet.Unicode sends szPrinter as UTF-16; imports without a CharSet marshal their strings
    /// as Ansi.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetOptionalEquipment", CharSet = CharSet.Unicode)]
    public static extern int GetOptionalEquipment(string szPrinter);

    /// <summary>
    /// The option structure is passed by ref so the native side can write changes back into the
    /// caller's GTOPTION.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproConfigOption")]
    public static extern int ConfigOption(IntPtr hHandle, ref GTOPTION Option);

    // Option条件チェック
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproCheckOption")]
    public static extern int CheckOption(GTOPTION Option);

    // 印刷時間計算
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproCalcOption")]
    public static extern int CalcOption(
        GTOPTION Option, ref int nPrintTime, ref int nWhitness);

    // 印刷デバイスオープン
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproOpenPrinter", CharSet = CharSet.Unicode)]
    public static extern int OpenPrinter(ref IntPtr hHandle, string szPrinter, GTOPTION Option);

    /// <summary>
    /// Like the ProcessImage family, this takes an IntPtr handle; OpenPrinter is the only shown
    /// import that produces one, through its ref parameter.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproClosePrinter")]
    public static extern int ClosePrinter(IntPtr hHandle);

    // ビットマップイメージ * * * * * * * * * * * * * * * * * * * * * * * * * * *

    // ビットマップイメージをプロセスする
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessImage")]
    public static extern int ProcessImage(IntPtr hHandle, Size szBits, byte[] pBits, int iY);

    // ビットマップイメージをプロセスする(文字ID付・市販の 4byte フォーマット対応)
    public static int ProcessImage_RGBA(IntPtr hHandle, Size szBits, byte[] pBits, int iY)
    {
        // Passing a fifth argument resolves to the extern overload below, so this forwards rather
        // than recursing, with bWhiteConv set to false.
        return ProcessImage_RGBA(hHandle, szBits, pBits, iY, false);
    }

    /// <summary>
    /// System.Drawing.Size marshals by value as two ints, width then height, and the Boolean goes
    /// as a 4-byte BOOL.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessImage_RGBA")]
    public static extern int ProcessImage_RGBA(IntPtr hHandle, Size szBits, byte[] pBits, int iY, Boolean bWhiteConv);

    /// <summary>
    /// Takes a raw GDI bitmap handle; the caller keeps ownership of it.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessBitmap")]
    public static extern int ProcessBitmap(IntPtr hHandle, IntPtr hBitmap, int iY);

    // ビットマップイメージ * * * * * * * * * * * * * * * * * * * * * * * * * * *

    // Bitmapイメージ印刷
    public static int PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, Bitmap bitmap)
    {
        // Rectangle is a copy, so the caller's value is untouched; Width becomes the inclusive
        // right edge, e.g. X = 10, Width = 100 gives 109, the last column covered.
        rcImage.Width += (rcImage.X - 1);
        // The same conversion on the vertical axis: Y = 5, Height = 50 gives 54.
        rcImage.Height += (rcImage.Y - 1);

        // Any exception, whether from GetHbitmap or from the native call, ends in the catch below
        // and becomes -1999.
        try
        {
            // GetHbitmap creates a separate GDI bitmap owned by this method, which is freed with
            // DeleteObject once the native call has returned or thrown.
            IntPtr hBitmap = bitmap.GetHbitmap();
            // The finally block frees the handle even when _PrintBitmap throws, before control
            // reaches the outer catch.
            try
            {
                return _PrintBitmap(szPrinter, Option, rcImage, hBitmap);
            }
            finally
            {
                // The return value of DeleteObject is ignored.
                DeleteObject(hBitmap);
            }
        }
        catch
        {
            return -1999;
        }
    }

    /// <summary>
    /// Rectangle is passed by value as four ints, X, Y, Width and Height, with the last two already
    /// holding edge coordinates.
    /// </summary>
    [DllImport("GTXproApi.dll", CharSet = CharSet.Unicode, EntryPoint = "GTXproPrintBitmap")]
    private static extern int _PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, IntPtr hBitmap);

    // 画像ファイル印刷
    public static int PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile)
    {
        // Forwards to the five-argument overload with bWhite set to false.
        return PrintFile(szPrinter, Option, rcImage, szFile, false);
    }

    /// <summary>
    /// DeleteObject is private, so within GTApi only PrintBitmap calls it.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);

    // 画像ファイル印刷
    public static int PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, Boolean bWhite)
    {
        // Same size-to-edge conversion as PrintBitmap, e.g. X = 0, Width = 200 gives 199.
        rcImage.Width += (rcImage.X - 1);
        rcImage.Height += (rcImage.Y - 1);
        // Any exception here returns -1999, the same code PrintBitmap uses, so the value alone
        // does not show which method failed.
        try
        {
            return _PrintFile(szPrinter, Option, rcImage, szFile, bWhite);
        }
        catch
        {
            return -1999;
        }
    }

    [DllImport("GTXproApi.dll", CharSet = CharSet.Unicode, EntryPoint = "GTXproPrintFile")]
    private static extern int _PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, Boolean bWhite);

    // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
    //
    // データファイル印刷
    //

    // 指定データ印刷
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintData_AJD", CharSet = CharSet.Unicode)]
    public static extern int PrintData_AJD(string szPrinter, string szArpFile, byte byAutoJobDelete);

    // 指定データ印刷
    public static int PrintData(string szPrinter, string szArpFile)
    {
        // Passing null for the job name resolves to the three-string extern below, and the null
        // reaches the native side as a null pointer.
        return PrintData(szPrinter, szArpFile, null);
    }

    /// <summary>
    /// Unlike PrintData_AJD, this overload takes an optional job name instead of a byte flag.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintData", CharSet = CharSet.Unicode)]
    public static extern int PrintData(string szPrinter, string szArpFile, string szJobName);

    // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
    //
    // データファイル編集
    //

    // ARPデータ情報取得
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproExtractData", CharSet = CharSet.Unicode)]
    public static extern int ExtractData(string ArpFile, ref GTDATA Data, string szImgFile, Size szLimit);

    // 印刷時間パラメータ取得
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintTime", CharSet = CharSet.Unicode)]
    public static extern int PrintTime(string szArpFile, string szTimeFile);

    // データスタック編集
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproStackData", CharSet = CharSet.Unicode)]
    public static extern int StackData(string szArpFileIn1, string szArpFileIn2,
        int nWait,
        string szArpFileOut
        );

    // スタック編集データ結合
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproMergeData", CharSet = CharSet.Unicode)]
    public static extern int MergeData(string szArpFileIn1, string szArpFileIn2, string szArpFileOut);

    // スタック編集データ分画
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproSeparateData", CharSet = CharSet.Unicode)]
    public static extern int SeparateData(string szArpFileIn, string szArpFileOut1, string szArpFileOut2);

    // 部分重ねパラメータ変更
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproModifyDivide2", CharSet = CharSet.Unicode)]
    public static extern int ModifyDivide2(string szArpFileIn, string szArpFileOut, byte byDivide1, byte byDivide2);

    // ボーダー付加
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPolyEData", CharSet = CharSet.Unicode)]
    public static extern int PolyEData(string szArpFileIn, string szArpFileOut, int nType);

    // データスタック編集(マルチマスク印刷用)
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproStackData_MMB", CharSet = CharSet.Unicode)]
    public static extern int StackData_MMB(string szArpFileIn1, string szArpFileIn2,
        int nWait, byte byHighlight,
        string szArpFileOut
        );

    // データ反転
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproReversalData", CharSet = CharSet.Unicode)]
    public static extern int ReversalData(string szArpFileIn, string szArpFileOut, byte byDoublePrint);

    // * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
    //
    // 管理機能
    //

    // 操作指示（行送り／ターンコントロール）
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproControlPrinter", CharSet = CharSet.Unicode)]
    public static extern int ControlPrinter(string szPrinter, int nType, int nParam1, int nParam2);

    // 本体ステータスファイル取得
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetStatus", CharSet = CharSet.Unicode)]
    public static extern int GetStatus(string szPrinter, string szStatFile, string szOptFile, string szMaintFile);

    // 本体付番情報取得
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetNumber", CharSet = CharSet.Unicode)]
    public static extern int GetNumber(string szPrinter, string szDigitFile, string szSerialFile, string szMacFile);

    // 本体ログ取得
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetLog", CharSet = CharSet.Unicode)]
    public static extern int GetLog(string szPrinter, string szFile);

    // ログ日付検索
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPickLog", CharSet = CharSet.Unicode)]
    public static extern int PickLog(string szLogFile, string szPrintFile, string szOperFile, string szMaintFile, long timeStart, long timeEnd);

    // Ｖレーティング調整
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproVRating", CharSet = CharSet.Unicode)]
    public static extern int VRating(string szPrinter, int nHead, int nVRating);

    // ノズル射角調整値リセット
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproResetFiringAdjust", CharSet = CharSet.Unicode)]
    public static extern int ResetFiringAdjust(string szPrinter, int nHead);
    // ノズル射角調整
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproFiringAdjust", CharSet = CharSet.Unicode)]
    public static extern int FiringAdjust(string szPrinter, int nHead, int nFiring);

    // プラテン送り調整値リセット
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproResetPlatenAdjust", CharSet = CharSet.Unicode)]
    public static extern int ResetPlatenAdjust(string szPrinter);
    // プラテン送り調整
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPlatenAdjust", CharSet = CharSet.Unicode)]
    public static extern int PlatenAdjust(string szPrinter, int nForword, int nReverse);
    /// <summary>
    /// Takes four adjustment values, in contrast to PlatenAdjust's forward and reverse pair; both
    /// send szPrinter as UTF-16.
    /// </summary>
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproPlatenAdjust2", CharSet = CharSet.Unicode)]
    public static extern int PlatenAdjust2(string szPrinter, int n1, int n2, int n3, int n4);

    // 白版位置調整値リセット
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproResetWhiteColorAdjust", CharSet = CharSet.Unicode)]
    public static extern int ResetWhiteColorAdjust(string szPrinter);
    // 白版位置調整
    [DllImport("GTXproApi.dll", EntryPoint = "GTXproWhiteColorAdjust", CharSet = CharSet.Unicode)]
    public static extern int WhiteColorAdjust(string szPrinter, int nX, int nY);
}

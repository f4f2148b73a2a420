namespace FilmPrint.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FilmPrint.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべての厳密に型指定されたリソース参照について、現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「すでにアプリケーションが開かれています」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgAlreadyLaunched {
            get {
                return ResourceManager.GetString("ErrMsgAlreadyLaunched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「現在印刷処理中です」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgAlreadyProcessing {
            get {
                return ResourceManager.GetString("ErrMsgAlreadyProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「開始できません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgCannnotStart {
            get {
                return ResourceManager.GetString("ErrMsgCannnotStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「プリンターのステータスは取得できません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgGetStatusFailed {
            get {
                return ResourceManager.GetString("ErrMsgGetStatusFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「初期化中です」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgInitializing {
            get {
                return ResourceManager.GetString("ErrMsgInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷データが選択されていません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgNoPrintData {
            get {
                return ResourceManager.GetString("ErrMsgNoPrintData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「使用可能なプリンターがありません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgNoPrinter {
            get {
                return ResourceManager.GetString("ErrMsgNoPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷部数が選択されていません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgNoPrintNum {
            get {
                return ResourceManager.GetString("ErrMsgNoPrintNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「プリンターが選択されていません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgNoSelectedPrinter {
            get {
                return ResourceManager.GetString("ErrMsgNoSelectedPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷データが見つかりませんでした」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgPrintDataNotFound {
            get {
                return ResourceManager.GetString("ErrMsgPrintDataNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷処理を中断できないエラーが発生しました」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgPrinterError {
            get {
                return ResourceManager.GetString("ErrMsgPrinterError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「中断可能な印刷処理はありません」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgPrinterStop {
            get {
                return ResourceManager.GetString("ErrMsgPrinterStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷処理中です」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgProcessing {
            get {
                return ResourceManager.GetString("ErrMsgProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ジョブ登録数の上限に達しました。ジョブを削除してから試してください」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgQueueFull {
            get {
                return ResourceManager.GetString("ErrMsgQueueFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラー」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgTitle {
            get {
                return ResourceManager.GetString("ErrMsgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラーが発生しました」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgUnknown {
            get {
                return ResourceManager.GetString("ErrMsgUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「見つからないフォントがあります。フォントを変更してから印刷してください」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMsgUnsupported {
            get {
                return ResourceManager.GetString("ErrMsgUnsupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「バージョン情報...」 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SysMenuItemAbout {
            get {
                return ResourceManager.GetString("SysMenuItemAbout", resourceCulture);
            }
        }
    }
}

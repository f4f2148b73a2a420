using System;
using System.Runtime.InteropServices;

namespace FilmPrint
{
    /// <summary>
    /// Win32APIクラス
    /// </summary>
    public class Win32Api
    {
        #region Win32API定義
        /// <summary>
        /// デバイスのパラメータを取得する
        /// </summary>
        /// <param name="hdc">デバイスコンテキストのハンドル</param>
        /// <param name="index">取得するパラメータを選択するインデックス</param>
        /// <returns>機能の値</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int index);

        /// <summary>
        /// 単一のデータを収容可能な新しいデバイスコンテキストを作成する
        /// </summary>
        /// <param name="lpszDriver">プロバイダの名前</param>
        /// <param name="lpszDevice">デバイスの名前</param>
        /// <param name="lpszOutput">未サポート</param>
        /// <param name="lpInitData">デバイスのドライバに渡される特殊な初期化用パラメータを含むSTRUCT</param>
        /// <returns>デバイスコンテキストのハンドル</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        /// <summary>
        /// 指定したデバイスコンテキストを削除する
        /// </summary>
        /// <param name="hdc">デバイスコンテキストのハンドル</param>
        /// <returns>成功:true 失敗:false</returns>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// システムに指定したウィンドウをフォアグラウンドに作成する指示出しを行う
        /// </summary>
        /// <param name="hWnd">フォアグラウンドにしたいウィンドウのハンドル</param>
        /// <returns>指示に成功:true 失敗:false</returns>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 指定したウィンドウを表示状態を変更する
        /// </summary>
        /// <param name="hWnd">対象のウィンドウのハンドル</param>
        /// <param name="nCmdShow">ウィンドウの表示制御のコマンドインデックス</param>
        /// <returns>実行前のウィンドウの状態が表示状態:true 非表示状態:false</returns>
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// 指定したウィンドウがアイコン化されているか調べる
        /// </summary>
        /// <param name="hWnd">アイコン化されているか調べるウィンドウのハンドル</param>
        /// <returns>アイコン化されている:true されていない:false</returns>
        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// ウィンドウのシステムメニュー（ウィンドウメニュー）を取得する
        /// </summary>
        /// <param name="hWnd">システムメニューのコピーを行うウィンドウのハンドル</param>
        /// <param name="bRevert">メニューをデフォルトメニューに戻す：TRUE,変更用のコピーを取得する：FALSE</param>
        /// <returns>コピーしてきたメニューに対するハンドル</returns>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        /// <summary>
        /// メニューアイテムを指定してウィンドウのシステムメニューを変更する
        /// </summary>
        /// <param name="hMenu">変更を行うメニューのハンドル</param>
        /// <param name="nPosition">変更を行うメニューアイテムを指定するインデックス</param>
        /// <param name="wFlags">メニューアイテムの変更に使用するパラメータ</param>
        /// <returns>成功：メニューアイテムが削除された場合はゼロ以外 失敗:ゼロ</returns>
        [DllImport("user32.dll")]
        internal static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

        /// <summary>
        /// ウィンドウのシステムメニューに新規メニューアイテムを加える
        /// </summary>
        /// <param name="hMenu">新規メニューアイテムを加えるメニューのハンドル</param>
        /// <param name="uFlags">新規メニュー項目として使用するために対するパラメータ</param>
        /// <param name="uIdNewItem">新規のメニュー項目のための識別子、もしくはポップアップメニュー項目が指定される場合はポップアップメニューのハンドル</param>
        /// <param name="lpNewItem">新規のメニュー項目のための内容、uFlagsのパラメータにより解釈される</param>
        /// <returns>成功：メニューアイテムが加えられた場合はゼロ以外 失敗：ゼロ</returns>
        [DllImport("user32.dll")]
        internal static extern uint AppendMenu(IntPtr hMenu, uint uFlags, uint uIdNewItem, string lpNewItem);

        /// <summary>
        /// 実行状態を設定し、システムがスリープ状態やディスプレイの電源をオフにするのを防ぐ
        /// </summary>
        /// <param name="esFlags">ロジカルOR演算子を使って組み合わせた、実行状態のフラグ値</param>
        /// <returns>成功：前に呼び出されたスレッドの実行状態の値　失敗：0</returns>
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
        internal static extern uint SetThreadExecutionState(uint esFlags);
        #endregion
    }
}

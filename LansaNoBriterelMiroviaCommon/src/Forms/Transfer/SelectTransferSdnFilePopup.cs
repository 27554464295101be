using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Transfer
{
    /// <summary>
    /// 転送する ShotDocs の .sdn ファイルを1つ選ぶ画面です。
    /// </summary>
    public static class SelectTransferSdnFilePopup
    {
        /// <summary>
        /// .sdn ファイルを選ぶ画面を表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="fileName">選ばれたファイルのパス</param>
        /// <returns>選ばれた場合は OK</returns>
        public static DialogResult ShowDialog(IWin32Window owner, out string fileName)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "転送するファイルの選択";
                dialog.Filter = "ShotDocsファイル (*.sdn)|*.sdn";
                dialog.CheckFileExists = true;
                DialogResult result = dialog.ShowDialog(owner);
                fileName = dialog.FileName;
                return result;
            }
        }
    }
}

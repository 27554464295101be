using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// ラジオボタンとして扱うチェックボックス列です。
    /// </summary>
    public class SDataGridViewRadioButtonColumn : DataGridViewCheckBoxColumn
    {
    }
}

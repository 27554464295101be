/*
 * Holds an integer range whose bounds can be changed after construction and tests values against
 * it inclusively.
 */
namespace LansaNo.Briterel.MiroviaCommon.Entity.Briterel
{
    /// <summary>
    /// ある範囲のある値を表すクラスです。
    /// </summary>
    public class ValueRange
    {
        /// <summary>
        /// 値の最小値です。
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// 値の最大値です。
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="minValue">値の最小値</param>
        /// <param name="maxValue">値の最大値</param>
        public ValueRange(int minValue, int maxValue)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        /// <summary>
        /// 指定した値が、最小～最大の範囲内にあるかを判定します。
        /// </summary>
        /// <param name="value">判定する値</param>
        /// <returns>指定した値が、最小から最大以内（最小及び最大を含む）ならば true そうでなければ false</returns>
        public bool IsContains(int value)
        {
            // Both ends count: for 1–5, values 1 and 5 return true and 6 returns false; if
            // MinValue is greater than MaxValue, no value matches.
            return (this.MinValue <= value && value <= this.MaxValue);
        }
    }
}

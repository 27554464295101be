using System.Data;

namespace LansaNo.Briterel.MiroviaCommon.Dao.Briterel
{
    /// <summary>
    /// フェリダエ 用データベースアクセスの基底クラスです。
    /// </summary>
    public abstract class BaseBriterelDao : BaseDao
    {
        /// <summary>
        /// フェリダエ用データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="path">データベースファイルパス</param>
        public BaseBriterelDao(string path)
            : base(path)
        {
        }

        /// <summary>
        /// フェリダエ用データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="connection">データベース接続オブジェクト</param>
        public BaseBriterelDao(IDbConnection connection)
            : base(connection)
        {
        }
    }
}
